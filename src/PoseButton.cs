/*
 * Holds a static pose index that cycles through 0, 1 and 2. SetPlus wraps 2 to 0, SetMinus wraps 0
 * to 2, and Start resets the index to 0 whenever this component starts.
 */
using UnityEngine;

public class PoseButton : MonoBehaviour
{
    public static int _Pose = 0;

    void Start()
    {
        _Pose = 0;
    }

    public void SetPlus()
    {
        _Pose += 1;

        if(_Pose > 2)
        {
            _Pose = 0;
        }
    }

    public void SetMinus()
    {
        _Pose -= 1;

        if (_Pose < 0)
        {
            _Pose = 2;
        }
    }
}
