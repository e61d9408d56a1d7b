// Stand-in for the IOClod occlusion-culling asset (not the asset): the component that
// AddingComponent attaches; it culls nothing here.
using UnityEngine;

public class IOClod : MonoBehaviour { }
