/*
 * Lazily created singleton that exposes the archived coin balance and adds to it.
 */
using UnityEngine;

public class CoinData {


	private static CoinData _Ins=null;
	public static CoinData Ins {
		get {
			return _Ins??(_Ins = new CoinData ());
		}
	}
	public int Count {
		get {
			return Archive.Coin;
		}
	}
	public void FUNC_GetCoin (int value) {
		Archive.Coin += value;
	}
}
