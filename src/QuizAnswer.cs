/*
 * A card in the quiz. The first hit moves it from DEFAULT to SOUNDSTART and sends ChangeState to
 * the other transforms under its parent, so later hits on them do nothing. It then reports its own
 * name to the parent's MatchingAnswer. The parent answers with CardRotation on unpicked cards or
 * MatchingMark to attach a check or cross prefab.
 */
using UnityEngine;

// 읽기 문제 정답 이미지
public class QuizAnswer : MonoBehaviour
{
    public ReadAnswerState state;
    public Renderer front;

    void ChangImage(Texture2D image)
    {
        front.material.mainTexture = image;
    }

    void OnHit()
    {
        if (state == ReadAnswerState.DEFAULT)
        {
            state = ReadAnswerState.SOUNDSTART;

            // This array holds the parent and every descendant. The name check below skips only
            // the parent, and DontRequireReceiver tolerates children without ChangeState.
            Transform[] Questions = transform.parent.GetComponentsInChildren<Transform>();

            foreach (Transform question in Questions)
            {
                // 매칭이 된 이미지의 parent
                if (question.name != transform.parent.name)
                {
                    question.SendMessage("ChangeState", SendMessageOptions.DontRequireReceiver);
                }
            }
            // The card's name is its image name, which the parent compares against the stored
            // answer name.
            transform.parent.SendMessage("MatchingAnswer", transform.name);

        }
    }

    // 카드 뒤집기.
    void CardRotation()
    {
        transform.animation.Play(PlayMode.StopAll);
    }

    // 매칭되지 않은 card state 변경
    void ChangeState()
    {
        state = ReadAnswerState.SOUNDSTART;
    }

    // 체크 이펙트
    void MatchingMark(GameObject markPrefeb)
    {
        // The mark is parented to this card, so it is destroyed together with the card.
        GameObject newMarkPrefeb = (Instantiate(markPrefeb, new Vector3(0, 0, -0.1f), Quaternion.identity)) as GameObject;
        newMarkPrefeb.name = "aa";
        newMarkPrefeb.transform.parent = transform;
        newMarkPrefeb.transform.localScale = new Vector3(300f, 300f, 1f);
        // sprite의 zposition 이 renderer의 zposition 에 영향을 줌
        newMarkPrefeb.transform.localPosition = new Vector3(0f, 0f, -20f);

        print("layer 11 : " + newMarkPrefeb.layer + " , " + newMarkPrefeb.name);
        print("layer  22: " + newMarkPrefeb.layer + " , " + newMarkPrefeb.name);

    }
}
