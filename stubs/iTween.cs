// Stand-in for the iTween asset (not the asset): DrawPath is only called from OnDrawGizmos, the
// editor's drawing, so it draws nothing here.
using UnityEngine;

public class iTween
{
    public static void DrawPath(Transform[] path, Color color) { }
}
