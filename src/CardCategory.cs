/*
 * Two enums name the same ten card packs but number them differently; for example, BIRD is 1 in
 * one and 2 in the other.
 */
using UnityEngine;

public enum CardCategory
{
	ANIMAL = 0,	
	BIRD=1,
	FURNITURE=2,
	INSTRUMENTS=3,	
	FRUIT=4,
	COLOR=5,
	NUMBER=6,
	TRAN=7,
	DINOSAUR=8,
	BODY=9
	
}
public enum CardCategoryTitle
{
	ANIMAL = 0,
	FURNITURE = 1,
	BIRD = 2,
	INSTRUMENTS = 3, 
	TRAN = 4,
	DINOSAUR = 5,
	NUMBER = 6,
	BODY = 7,
	COLOR = 8,
	FRUIT = 9
}
