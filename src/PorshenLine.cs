/*
 * On every physics step, redraws a two-point LineRenderer from this object's world position to
 * Parent's, so the line follows both ends as they move.
 */
using UnityEngine;

public class PorshenLine : MonoBehaviour
{
    public LineRenderer Line;

    public Transform Parent;

    void FixedUpdate()
    {
        Line.SetPosition(0, gameObject.transform.position);
        Line.SetPosition(1, Parent.position);
    }
}
