/*
 * Holds a string field abc and an integer field i together.
 */
using UnityEngine;

public struct AnswerInfo
{
	public string abc;
	public int i;
}
