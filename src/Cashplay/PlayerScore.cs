/*
 * Plain settable record of a player's Name, Score and Country strings plus a Me flag.
 */
using UnityEngine;
using System;

namespace Cashplay {
    public class PlayerScore {

        public String Name { get; set; }
        public String Score { get; set; }
        public String Country { get; set; }
        public bool Me { get; set; }

        public PlayerScore(){

		}
	}
}
