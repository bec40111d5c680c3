using UnityEngine;
using System;

/*
 Represents an instance of CashPlay game.
 Contain details abount CashPlay game.
 Game information received from the Connection Plugin will be referred by using this instance.
 */
namespace Cashplay {
	/*
	 GameInfo Class
		attribute
			GameResult
			EntryFee
			WinningAmount
	 */
	public class GameInfo {

        public GameResult Result {get; set;}
        /// <summary>
        /// Entry fee and winnings are kept as text; nothing here parses them.
        /// </summary>
        public String EntryFee { get; set; }
        public String WinningAmount { get; set; }
        public int PlayersCount { get; set; }

        public GameInfo(){

		}
				
	}
}
