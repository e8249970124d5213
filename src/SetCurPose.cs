/*
 * Each frame, when PoseButton._Pose differs from CurPose, hides every pose object and then shows
 * only the one at the new index.
 */
using UnityEngine;

public class SetCurPose : MonoBehaviour
{
    public GameObject[] Poses;
    public int CurPose;
 
	// Update is called once per frame
	void Update ()
    {
        if (CurPose != PoseButton._Pose)
        {
            CurPose = PoseButton._Pose;
            ResetPose();
            Poses[CurPose].SetActive(true);
        }
	}
    private void ResetPose()
    {
        for (int i = 0; i < Poses.Length; i++)
        {
            Poses[i].SetActive(false);
        }
    }
}
