using UnityEngine;

/// <summary>
/// States of the card match game.
/// </summary>
public enum CardMatchGameState
{
	START,
	PLAYING,
	MATCHINGCHECK,//클릭한 카드가 하나인가 두개인가판정
	END,
	POPUP,//For 결과창출력
	OPENCARD //일정시간 이후 카드 닫기
}
