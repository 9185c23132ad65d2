/*
 * Lets the player drag lines between answer dots using FingerGestures events. A finger-down on a
 * Dot or Answer object opens a new folder of line renderers, and finger moves add points to it. On
 * finger-up the line is either kept as a match or destroyed with a miss sound. Matches are judged
 * by equal GameObject names on differently tagged objects, colored from color[c] and counted in
 * lineNum, and the fourth match runs EndPuzzle. The handlers share startDot, paths, path and
 * line[lineNum], and moves and release act only while OnFingerDown has set startDot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(FingerDownDetector))]
[RequireComponent(typeof(ScreenRaycaster))]
[RequireComponent(typeof(FingerUpDetector))]
[RequireComponent(typeof(FingerMotionDetector))]
public class LineManager : SampleBase {
    public LineRenderer lineRendererPrefab;

    public Color[] color;
    public GameObject Fg;
    public GameObject folder;
    public GameObject mark;

    public GameObject backButton;

    public GameObject passButton;

    /// <summary>
    /// Holds one folder per attempt, with line[lineNum] always the current one; a failed attempt is
    /// destroyed but stays in the list, because the next Insert at the same index pushes it up.
    /// </summary>
    private List<GameObject> line = new List<GameObject>();
    private GameObject newLine;
    
    public AudioClip matchingSound;

    public AudioClip[] notMatchingSound;

    public AudioClip[] chalkSound;

    public AudioClip nextStage;

    public AudioClip stempSound;

    private GameObject startDot;
    private GameObject endDot;

    public GameObject wall;

    private int lineNum;

    private bool endCheck;

    private int Check;
    /// <summary>
    /// Index into color for the next matched line; it grows by one per match, so color needs at
    /// least four entries.
    /// </summary>
    private int c;
    private PathRenderer[] paths;
    private PathRenderer path;

    protected override void Start() {
        
        print("Fgfgfg : "+Fg.name);

        base.Start();

        UI.StatusText = "Fgfgfg : " + Fg.name;
    }

    protected override string GetHelpText() {
        return @"This sample lets you visualize the FingerDown, FingerMoveBegin, FingerMove, FingerMoveEnd and FingerUp events.

INSTRUCTIONS:
Move your finger accross the screen and observe what happens.

LEGEND:
- Red Circle = FingerDown position
- Yellow Square = FingerMoveBegin position
- Green Sphere = FingerMoveEnd position
- Blue Circle = FingerUp position";
    }

    void OnReset() {
        
    }


    void OnFingerDown( FingerDownEvent e ) {

        RaycastHit hit;
        
        // The ray is cast from the mouse position, not the event position, to pick the touched
        // object.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            print("print : " + hit.collider.gameObject.name);

            if (hit.collider.gameObject.tag == "Dot" || hit.collider.gameObject.tag == "Answer")
            {
                startDot = hit.collider.gameObject;

                // One renderer per supported finger is created up front, each parented under the
                // new folder and anchored on startDot.
                paths = new PathRenderer[FingerGestures.Instance.MaxFingers]; 

                newLine = Instantiate(folder, Vector3.zero, Quaternion.identity) as GameObject;

                newLine.transform.parent = this.transform;
                
                line.Insert(lineNum, newLine);

                for (int n = 0; n < paths.Length; n++)
                { 
                    paths[n] = new PathRenderer(n, lineRendererPrefab, line[lineNum], startDot);
                }
            }    
        }
    }


    void OnFingerMove( FingerMotionEvent e ) {

        RaycastHit hit;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && startDot != null)
        {
            if (hit.collider.gameObject.tag != "NOT" && hit.collider.gameObject != passButton)
            {

                // A fresh renderer under newLine serves as a fallback; when paths is null after a
                // finger-up, indexing it throws NullReferenceException, which is caught so the
                // fallback is kept.
                path = new PathRenderer(0, lineRendererPrefab, newLine, startDot);

                try
                {
                    path = paths[e.Finger.Index];
                }
                catch (NullReferenceException)
                {

                }

                // All three phases add the current position, so the line follows the finger from
                // start to finish.
                if (e.Phase == FingerMotionPhase.Started)
                {
                    path.AddPoint(e.Position);
                }
                else if (e.Phase == FingerMotionPhase.Updated)
                {
                    path.AddPoint(e.Position);
                }
                else
                {
                    path.AddPoint(e.Position);
                }    
            }

        }

    }

    void OnFingerUp( FingerUpEvent e )
    {
        // Clearing paths ends the drag, so later moves fall back to path until the next
        // finger-down.
        paths = null;  

        Check = 0;
        
        RaycastHit hit;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            if (startDot != null)
            {
                // Equal tags mean both ends lie in the same column, Dot to Dot or Answer to
                // Answer, which counts as a miss.
                if (startDot.tag == hit.collider.gameObject.tag)
                {
                    Destroy(line[lineNum]);

                    audio.clip = notMatchingSound[1];

                    audio.Play();
                }
                else if (hit.collider.gameObject.tag == "Answer" || hit.collider.gameObject.tag == "Dot")
                {
                    endDot = hit.collider.gameObject;

                    // Names come from SetAnswer, where the left and right dots dealt the same card
                    // both take that card's name.
                    if (startDot.name == endDot.name)
                    {
                        StartCoroutine(MatchLine(startDot, endDot));
                    }
                    else
                    {
                        audio.clip = notMatchingSound[0];

                        audio.Play();

                        Destroy(line[lineNum]);
                    }
                    endDot = null;
                }
                else
                {
                    print("ssssss");

                    Destroy(line[lineNum]);

                    audio.clip = notMatchingSound[1];

                    audio.Play();

                    if (startDot != null)
                    {
                        audio.Play();
                    }
                }
                startDot = null;
            }
        }


        else if (startDot != null)
        {
            Destroy(line[lineNum]);

            audio.clip = notMatchingSound[1];

            audio.Play();

            print("ray else");

            startDot = null;
        }

    }

    /// <summary>
    /// On a match, the wall collider is enabled and the line is recolored before the 0.7 s wait;
    /// after the wait, both dots receive Matched and the last vertex snaps onto endDot.
    /// </summary>
    IEnumerator MatchLine(GameObject startDot, GameObject endDot)
    {
        wall.collider.enabled = true;

        audio.clip = matchingSound;

        audio.Play();

        LineRenderer[] lineRenderer = line[lineNum].GetComponentsInChildren<LineRenderer>();

        foreach (LineRenderer lineRen in lineRenderer)
        {
            lineRen.SetColors(color[c], color[c]);
        }

        yield return new WaitForSeconds(0.7f);        

        startDot.SendMessage("Matched");

        endDot.SendMessage("Matched");
        
        c++;

        path.LastPosition(endDot);
        
        lineNum++;

        audio.clip = null;

        // lineNum reaches 4 after the fourth match, which equals the number of pairs
        // PuzzleLineManager deals.
        if (lineNum == 4)
        {
            StartCoroutine(EndPuzzle());
        }
    }

    IEnumerator EndPuzzle()
    {
        Destroy(GameObject.Find("Setting").gameObject);

        yield return new WaitForSeconds(3.2f);

        audio.clip = nextStage;

        audio.Play();

        mark.SetActive(true);

        yield return new WaitForSeconds(2.0f);

        Application.LoadLevelAsync("PuzzleLine");
    }

    /// <summary>
    /// Draws one finger's stroke: each screen point goes through GetWorldPos into the list, and the
    /// LineRenderer gets one vertex per stored point.
    /// </summary>
    private class PathRenderer {
        LineRenderer lineRenderer;

        List<Vector3> points = new List<Vector3>();

        GameObject dot, eDot;

        public PathRenderer( int index, LineRenderer lineRendererPrefab, GameObject folder, GameObject Dot) {
            lineRenderer = Instantiate( lineRendererPrefab ) as LineRenderer;
            lineRenderer.transform.parent = folder.transform;
            lineRenderer.name = lineRendererPrefab.name + index;
            lineRenderer.enabled = true;

            dot = Dot;
            UpdateLines();
        }

        public void Reset()
        {
            points.Clear();
            UpdateLines();
        }

        public void AddPoint( Vector2 screenPos )
        {
            Vector3 pos = GetWorldPos( screenPos );

            points.Add( pos );

            UpdateLines();
        }

        public void LastPosition(GameObject Dot)
        {
            eDot = Dot;

            setLastPosition();

            Debug.Log("Last position");
        }
        void UpdateLines() {                 
            lineRenderer.SetVertexCount( points.Count );

            for( int i = 1; i < points.Count; ++i )
            {
                lineRenderer.SetPosition( i, points[i] );
            }

            // Vertex 0 is written with the start dot's position only while exactly one point
            // exists, so the stroke begins on the dot rather than at the first touch; from the
            // second point on, vertices 1 and up follow points[1] onward.
            if (points.Count == 1 )
            {
                lineRenderer.SetPosition( 0, dot.transform.position );             
            }
        }

        void setLastPosition()
        {
            // The final vertex is moved onto the end dot so the kept line ends exactly on it.
            lineRenderer.SetPosition(points.Count - 1, eDot.transform.position);
        }
    }
}
