/*
 * Computes the offset, the straight-line distance and the horizontal side between two transforms
 * from their local positions, so the results compare them within their parents' spaces.
 */
using UnityEngine;

public class GameTools : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
    public float GetDistanceX(Transform targetTransform, Transform originTransform)
    {
        // The sign is origin minus target: origin x 2 and target x 5 give -3.
        return originTransform.localPosition.x - targetTransform.localPosition.x;
    }

    public float GetDistanceY(Transform targetTransform, Transform originTransform)
    {
        return originTransform.localPosition.y - targetTransform.localPosition.y;
    }

    public float GetDistance(Transform targetTransform, Transform originTransform)
    {
        float x = GetDistanceX(targetTransform, originTransform);
        float y = GetDistanceY(targetTransform, originTransform);

        // The distance uses only the XY plane and ignores z, so offsets of 3 and 4 give 5.
        return Mathf.Sqrt((x * x) + (y * y));
    }

    public bool GetDirection(Transform targetTransform, Transform originTransform)
    {
        bool direct = false;

        // A zero difference also yields true, so true means the target is at or right of the
        // origin on x.
        if (this.GetDistanceX(targetTransform, originTransform) > 0)
        {
            direct = false;
        }
        else
        {
            direct = true;
        }

        return direct;
    }

}
