/*
 * Lays out a downhill track from copies of the first hill prefab, each placed one part length
 * along the previous piece's tilt and tilted less as the part count grows. Start places the first
 * piece at 30 degrees and calls CreateHillPart once. Later calls flatten the slope by an amount
 * set by hillStepRate.
 */
using UnityEngine;

public class HillGenerator : MonoBehaviour {

    public GameObject[] hillParts;

    private Vector3 lastPos;
    private Vector3 newPos;
    private Vector3 lastRot;
    private Vector3 newRot;
    private int currentPart = 1;
    private float hillStepRate = 15;
    private float hillPartLength;


	void Start () {
        lastPos = gameObject.transform.position;
        lastRot = Quaternion.Euler(new Vector3(30, 0, 0)).eulerAngles;
        // Spacing is the prefab's world-bounds depth minus 28, so consecutive pieces sit closer
        // together than their full length.
        hillPartLength = hillParts[0].renderer.bounds.size.z - 28;
		Instantiate(hillParts[0], lastPos, Quaternion.Euler(lastRot));
        CreateHillPart();
        // This is set after the first CreateHillPart, which is harmless because log(1) is 0 for
        // any base.
        hillStepRate = 15 + GameController.hillUpgrade * 15;
	}

    void Update()
    {
        
    }

    public void CreateHillPart()
    {
        // The tilt drops by 30·log_rate(part). With hillUpgrade 1 the rate is 30, so part 2 drops
        // about 6.1 degrees. A higher upgrade gives a larger base, smaller drops and a longer
        // slope.
        newRot = lastRot - Quaternion.Euler(new Vector3(30 * Mathf.Log(currentPart, hillStepRate), 0, 0)).eulerAngles;
        newRot.x = Mathf.Clamp(newRot.x, 0, Mathf.Infinity);

        newPos = lastPos + new Vector3(0, 0, hillPartLength);
        // The forward offset is turned around the previous piece's position by that piece's
        // rotation, so each new piece follows the previous slope.
        newPos = RotateAroundPoint(newPos, lastPos, lastRot);

        Instantiate(hillParts[0], newPos, Quaternion.Euler(newRot));

        lastPos = newPos;
        lastRot = newRot;
        currentPart++;
    }

    Vector3 RotateAroundPoint(Vector3 point, Vector3 pivot, Vector3 angle)
    {
        Vector3 dir = point - pivot;
        dir = Quaternion.Euler(angle) * dir;
        point = dir + pivot;
        return point;
    }

}
