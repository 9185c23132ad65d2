using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the read quiz: each round places one answer card and two wrong cards in three slots, then
/// waits for MatchingAnswer with the picked card's name.
/// </summary>
public class QuizReadManager : MonoBehaviour {
	
	public GameObject		tempObject;//option속성에 따라 다른 카드 목록가져옴
	public Renderer		answerRender;// 정답카드
	public QuizFinalScore  finalScore;// 퀴즈 종료시 점수판

	public GameObject  cardPrefeb;//동물카드들
	public GameObject 	answerMarkPrefeb;//정답이미지
	public GameObject 	wrongAnswerMarkPrefeb;//오답이미지 

	public static List<Texture2D> seletedCategory;//카드팩에 적용한 카드종류 +카드이미지
	public List<Texture2D>  answerCategory;//정답
	public List<Texture2D> notAnswerCategory;//오답
	public List<Texture2D> seletedTitle;//카드팩 이름적힌 이미지 어떤 카드팩인지 알려주는이미지
	public static List<AudioClip> selectedAudio;//카드음원
	public List<Vector3>   defaultV3;//카드 놓는 위치
	public List<Vector3> copyDefaultV3;//카드놓는위치 초기화시 쓰기위해 복사

	

	public QuizStruct quizStruct;
	int score;
	int stage;
	string answer;//고른 정답
	int answerNum;//정답의 번호

	// Use this for initialization
	void Start () 
	{
		stage = 0;
		score = 100;
		GameObject cardPack = GameObject.Find("Setting");
		// The prefab path is built from the category enum name, so a prefab under Prefebs/card
		// must carry that exact name.
		tempObject = Instantiate(Resources.Load("Prefebs/card/"+ cardPack.GetComponent<SelectedCard>().category.ToString()), Vector3.zero, Quaternion.identity) as GameObject;
		tempObject.name = "SelectedCard";
		selectedAudio = new List<AudioClip>();
		selectedAudio.AddRange(tempObject.GetComponent<HCardList>().sound);
		seletedCategory = new List<Texture2D>();
		seletedCategory.AddRange(tempObject.GetComponent<HCardList>().image);
		seletedTitle = new List<Texture2D>();
		seletedTitle.AddRange(tempObject.GetComponent<HCardList>().title);
		finalScore = GameObject.Find("FinalScore").GetComponent<QuizFinalScore>();

		// Working copies: answerCategory shrinks by one per round so an answer never repeats,
		// while notAnswerCategory is refilled from seletedCategory each round.
		notAnswerCategory.AddRange(seletedCategory);
		answerCategory.AddRange(seletedCategory);
		copyDefaultV3.AddRange(defaultV3);

		CreateQuiz();
	}
	   

	void CreateAnswer()
	{
		// rn indexes answerCategory, seletedTitle and selectedAudio together, so those three lists
		// must stay the same length and in the same order.
		int rn = Random.Range(0, answerCategory.Count); // 정답카드
		int locationNumber = Random.Range(0,3);  //카드놓는 위치
		

		GameObject card = Instantiate(cardPrefeb, defaultV3[locationNumber], Quaternion.identity) as GameObject; //정답카드를 만들어
		card.name = answerCategory[rn].name;// 카드이름을 정해 
		answerRender.material.mainTexture = seletedTitle[rn];//정답카드에 보여줄 정답이미지
		answerRender.transform.name = card.name;//정답카드의 이름
		card.transform.parent = transform;
		card.transform.localScale = Vector3.one;//카드 크기조절
		card.transform.localPosition = defaultV3[locationNumber];
		card.SendMessage("ChangImage",answerCategory[rn]);//카드에 그림을 집어넣어준다
		answerNum = rn;//정답의 카테고리 몇번인지
		//오답을 뺀다.
		int answerIndex = notAnswerCategory.IndexOf(answerCategory[rn]);
		notAnswerCategory.RemoveAt(answerIndex);
		answerCategory.RemoveAt(rn);
		//정답 제시어도 지운다
		seletedTitle.RemoveAt(rn);
		//카드배치도 정답으로 나온자리는 뺸다
		defaultV3.RemoveAt(locationNumber);
		

		
	}

	

	/// <summary>
	/// Needs at least three slots in defaultV3 and at least two cards left in notAnswerCategory
	/// after the answer is removed.
	/// </summary>
	void CreateQuiz()
	{
		CreateAnswer();
		//오답만들기
		for (int i = 0; i < 2; i++) 
		{			
			//카드 카테고리중 하나를 선택
			int cn = Random.Range(0,notAnswerCategory.Count);
			//카드 놓을 위치선택
			int vn = Random.Range(0,defaultV3.Count);
			//적용화면에 카드팩으로 선택한 카드 생성
			GameObject card = Instantiate(cardPrefeb,defaultV3[vn],Quaternion.identity) as GameObject;
			card.name = notAnswerCategory[cn].name;//이름에 선택한 카테고리의 이름을 넣는다
			card.transform.parent = transform;
			card.transform.localScale = Vector3.one;
			card.transform.localPosition = defaultV3[vn];
			card.SendMessage("ChangImage",notAnswerCategory[cn]);//카드 밑그림에 선택한 카드 그림을 넣는다
			//선택한 카테고리는 뺀다
			notAnswerCategory.RemoveAt(cn);
			defaultV3.RemoveAt(vn);

		}
	}

	/// <summary>
	/// Matching is done by GameObject name, so two cards with the same texture name would both
	/// count as the answer.
	/// </summary>
	IEnumerator MatchingAnswer(string selectedImage)
	{//selectedImage=카드 무늬이름 (정답이름,오답랜덤)
		// The array includes this transform itself, which is why each check skips transform.name.
		Transform[] tran = transform.GetComponentsInChildren<Transform>();
		if(answerRender.transform.name.CompareTo(selectedImage)==0)
		{//선택한카드와 정답카드이름을 비교(=쿼즈씬에서는 정답카드 무늬는 보이지않아 선택한카드무늬가 보임)
			SendMessageUpwards("MatchingSound","answer");
			foreach (Transform tr in tran)
			{
				if(tr.name != transform.name && tr.name == selectedImage)
					tr.SendMessage("MatchingMark",answerMarkPrefeb);//정답 이미지만들어서 보여주기
				if(tr.name != transform.name && tr.name != selectedImage)
					tr.SendMessage("CardRotation",SendMessageOptions.DontRequireReceiver);//오답카드 안보이게 함
			
			}
			
			quizStruct.type = "QuizReadManager";
			quizStruct.clip = selectedAudio[answerNum];
			// The delays let the right/wrong effect play before the card's own sound, and that
			// sound before the progress bar updates.
			yield return new WaitForSeconds(1f);
			SendMessageUpwards("CardSound",quizStruct);//카드 소릴 내라고  보냄
			yield return new WaitForSeconds(1.2f);
			GameObject.Find("Progress").SendMessage("ProgressMark","answer");//상단 진행바 표시도 바꿈
	
		}
		else
		{
			// One miss costs 10 of the starting 100, so ten misses end at 0.
			score -= 10; //틀리면 점수 -10씩
			SendMessageUpwards("MatchingSound","wrongAnswer");
			foreach (Transform tr in tran)
			{
				if(tr.name != transform.name && tr.name == selectedImage)
					tr.SendMessage("MatchingMark",wrongAnswerMarkPrefeb);//오답표시 보여줌
				if(tr.name != transform.name && tr.name == answerRender.transform.name)
					tr.SendMessage("MatchingMark",answerMarkPrefeb);//정답표시도 알려줌
			
			}
			quizStruct.type = "QuizReadManager";
			quizStruct.clip = selectedAudio[answerNum];
			yield return new WaitForSeconds(1f);
			SendMessageUpwards("CardSound",quizStruct);
			yield return new WaitForSeconds(1.2f);
			GameObject.Find("Progress").SendMessage("ProgressMark","wrong");//상단 진행바 표시도 바꿈
		}
		// Removing at answerNum keeps selectedAudio aligned with answerCategory, which lost the
		// same index in CreateAnswer.
		selectedAudio.RemoveAt(answerNum);//선택한 정답음원은 없애
		defaultV3.Clear();
		defaultV3.AddRange(copyDefaultV3);
		notAnswerCategory.Clear();
		notAnswerCategory.AddRange(seletedCategory);
		
		Transform[] trans = GetComponentsInChildren<Transform>();
		foreach (Transform tr in trans)
		{
			if(tr.name != transform.name)
				Destroy(tr.gameObject);
		}
		// stage starts at 0 and moves up only after a new quiz is built, so rounds 0 to 9 give ten
		// questions.
		if(stage<9)//10문제 다 풀때까지 만들기를 반복
		{
			CreateQuiz();
			stage ++;
		}
		else
		{//끝
			// Clearing the name stops any later pick from matching the answer card.
			answerRender.transform.name = string.Empty;
			answerRender.transform.parent.gameObject.SetActive(false);//정답카드 안보이게만듬
			GameObject.Find("Progress").SetActive(false);//상단 진행바 안보이게함
			finalScore.SendMessage("ShowFinalScore",score);//점수판을 보여줌 점수 내용도 같이 보여줌
			SendMessageUpwards("MatchingSound","endGame");
			print("final score : "+score);
			
		}


	}
	
}
