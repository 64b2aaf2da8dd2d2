/*
 * Serializable pair of ints linking a level number to a gift value.
 */
using UnityEngine;
[System.Serializable]
public class GiftLevel
{
	public int level;
	public int gift;
}
