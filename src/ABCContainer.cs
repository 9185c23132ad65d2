/*
 * Spawns one letter tile per answer, plays feedback sounds and runs the end of each stage. The
 * first six letters each take a random free slot from the copy lists, and every used slot is
 * removed so no two letters share one. Later letters go to TempContainer. EndStage and SkipStage
 * refill the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ABCContainer : MonoBehaviour
{
	public AudioClip[] effectSound;
	
    public List<Vector3> abcV3Position;
    public List<Vector3> abcV3Rotation;
    /// <summary>
    /// Pool of unused slots. Each index pairs a position with a rotation, so both lists need the
    /// same length.
    /// </summary>
    public List<Vector3> copyAbcV3Position;
    public List<Vector3> copyAbcV3Rotation;

    public Vector3 abcSize;

    public GameObject abcPrefeb;
    public UIAtlas abcAtlas;
    public GameObject goodMark;
    private ABCStruct abcStruct;

    /// <summary>
    /// Counts Retry calls since the last EndStage; the count goes to goodMark and is then reset.
    /// </summary>
    public int minusCount;

    void Start()
    {
        abcStruct.atlas = abcAtlas;
        copyAbcV3Position = new List<Vector3>();
        copyAbcV3Rotation = new List<Vector3>();

        copyAbcV3Position.AddRange(abcV3Position);
        copyAbcV3Rotation.AddRange(abcV3Rotation);
    }

    void AddAbcPrefeb(AnswerInfo info)
    {
        if (info.i < 6)
        {
            // The pool must not be empty here, because Random.Range(0, 0) returns 0 and indexing
            // slot 0 would throw.
            int rand = UnityEngine.Random.Range(0, copyAbcV3Position.Count);
            GameObject abcObjeckt = Instantiate(abcPrefeb, abcV3Position[info.i], Quaternion.identity) as GameObject;
            abcObjeckt.name = info.abc.ToLower();
            abcStruct.name = info.abc.ToLower();
            abcObjeckt.transform.parent = this.transform;
            abcObjeckt.transform.localScale = abcSize;
            abcObjeckt.transform.localRotation = Quaternion.Euler(copyAbcV3Rotation[rand]);
            abcObjeckt.transform.localPosition = copyAbcV3Position[rand];
            abcObjeckt.SendMessage("AnswerChangImage", abcStruct);
            copyAbcV3Position.RemoveAt(rand);
            copyAbcV3Rotation.RemoveAt(rand);
        }
        else
        {
            // Extra letters are not parented here, so the position their tile records is the world
            // origin.
            GameObject abcObjeckt = Instantiate(abcPrefeb, Vector3.zero, Quaternion.identity) as GameObject;

            abcObjeckt.name = info.abc.ToLower();
            abcStruct.name = info.abc.ToLower();

            abcObjeckt.SendMessage("AnswerChangImage", abcStruct);
            GameObject.Find("TempContainer").GetComponent<TempContainer>().SendMessage("OverABC", abcObjeckt);
        }
    }

    IEnumerator EndStage()
    {
        copyAbcV3Position.Clear();
        copyAbcV3Rotation.Clear();
        copyAbcV3Position.AddRange(abcV3Position);
        copyAbcV3Rotation.AddRange(abcV3Rotation);
		// Unlike the other sounds, this one needs a receiver, and effectSound needs at least three
		// clips.
		SendMessageUpwards("Sound", effectSound[2]);
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("QuizContainer").SendMessage("AnswrPositionCenter");
        yield return new WaitForSeconds(2.0f);
        goodMark.SendMessage("ChangeImage", minusCount);
        minusCount = 0;
    }

    void SkipStage()
    {
        copyAbcV3Position.Clear();
        copyAbcV3Rotation.Clear();
        copyAbcV3Position.AddRange(abcV3Position);
        copyAbcV3Rotation.AddRange(abcV3Rotation);

        // Destroy runs at the end of the frame, so childCount stays stable while the loop runs.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }

    void Matching()
    {
		SendMessageUpwards("Sound", effectSound[0], SendMessageOptions.DontRequireReceiver);
    }

    void Retry()
    {
        minusCount++;
		SendMessageUpwards("Sound", effectSound[1], SendMessageOptions.DontRequireReceiver);
    }
}
