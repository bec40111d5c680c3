/*
 * Declares an empty result type in the Cashplay namespace, with no values.
 */
namespace Cashplay {
	public enum GameResult {
	}
}
