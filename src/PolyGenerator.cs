/*
 * Every frame, in the editor too, traces the ground below the line from start toward end: it casts
 * straight down at evenly spaced points, keeps the hit points and draws debug lines joining them.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PolyGenerator : MonoBehaviour
{
    public Transform start;
    public Transform end;
    Ray ray;
    RaycastHit info;
    Vector3 dir;
    public float precesion = 0.5f;
    List<Vector3> points = new List<Vector3>();


    void Start()
    {
        dir = end.position - start.position;
    }

    void GeneratePoints()
    {
        points.Clear();
        Vector3 tPos = start.position;
        Vector3 resDir = end.position - start.position;
        Vector3 nDir = resDir;
        nDir.Normalize();
        // 150 steps of 0.5 units make a 75-unit run; end sets only the direction, not the length.
        // Misses add no point, so the drawn line joins across gaps.
        for (int i = 0; i < 150; i++)
        {
            Ray ray = new Ray(tPos, -Vector3.up);
            if (Physics.Raycast(ray, out info))
            {
                points.Add(info.point);
            }
            tPos = tPos + (nDir * 0.5f);
        }


        for (int i = 0; i < points.Count; i++)
        {
            if (i < points.Count - 1)
            {
                Debug.DrawLine(points[i], points[i + 1]);
            }
        }
    }

    void Update()
    {
        GeneratePoints();
    }
}
