/*
 * Exposes the player's AI flag as a read-write property backed by the AI field.
 */
using System.Collections.Generic;

namespace Assignment_1
{
    public partial class Player
    {
        public bool AiEnabled
        {
            get { return this.AI; }
            set { this.AI = value; }
        }

    }
}
