/*
 * Spawns a copy of linePrefab under this object, stretched to the distance between origin and
 * destination and turned to that direction. The line is placed at this object's local origin, not
 * at origin.
 */
using UnityEngine;

public class TG_DrawLine : MonoBehaviour
{
    [SerializeField] private float lineSize = 10f;
    [SerializeField] GameObject linePrefab;

    public void DrawLineConnector(Vector3 origin, Vector3 destination)
    {
        GameObject line = Instantiate(linePrefab, gameObject.transform);
        RectTransform lineRectTransform = line.GetComponent<RectTransform>();
        float distance = Vector3.Distance(origin, destination);
        Vector2 direction = destination - origin;

        // Vector2.Angle only returns 0 to 180 degrees, so the sign comes from whether destination
        // lies below origin. A direction of (1, -1) gives 45, which becomes -45.
        float flip = destination.y < origin.y ? -1f : 1f;

        float angle = Vector2.Angle(Vector2.right, direction) * flip;
        lineRectTransform.localPosition = Vector3.zero;

        lineRectTransform.sizeDelta = new Vector2(distance, lineSize);
        Quaternion quaternionTemp = lineRectTransform.localRotation;
        quaternionTemp.eulerAngles = new Vector3(quaternionTemp.eulerAngles.x, quaternionTemp.eulerAngles.y, angle);
        lineRectTransform.localRotation = quaternionTemp;
        line.GetComponent<SpriteRenderer>().size = new Vector2(distance, lineSize);
        line.SetActive(true);
    }

}
