/*
 * Holds the data version constant and a Patch method with an empty body.
 */
using System.Security.Cryptography;
using UnityEngine;

public static class Patcher {
	public const int dataVersion = 1;

	public static void Patch(){
	}
}
