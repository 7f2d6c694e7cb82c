using UnityEngine;

/// <summary>
/// Targets the first "Enemy"-tagged object. It enables marines and the gun only while that object
/// is inside the light's range and within 30 degrees of forward.
/// </summary>
[System.Serializable]
public class lightsense : MonoBehaviour
{
	private float angle;

	public LookToTarget marines;

	private float distance;

	public float minDistance;

	private GameObject targetObj;

	private float eyeSight;

	private float hSlider;

	public Transform target;

	public Light light1;

	public virtual void Start()
	{
		targetObj = GameObject.FindWithTag("Enemy");
		if (targetObj != null)
		{
			target = targetObj.GetComponent<Transform>();
		}
	}

	public virtual void Update()
	{
		// The lookup repeats every frame because enemies can be destroyed. When none are left,
		// target keeps the last found Transform, which then compares equal to null.
		targetObj = GameObject.FindWithTag("Enemy");
		if (targetObj != null)
		{
			target = targetObj.GetComponent<Transform>();
		}
	}

	public virtual void OnGUI()
	{
		// Runs inside OnGUI, so detection happens once per GUI event, which can be several times a
		// frame.
		DetectObject(target, light1.range, light.spotAngle);
		GUI.Box(new Rect(10f, 10f, 130f, 150f), string.Empty);
		GUI.Label(new Rect(20f, 10f, 130f, 20f), "Angle: " + angle.ToString("F2"));
		GUI.Label(new Rect(20f, 40f, 130f, 30f), "Distance: " + distance.ToString("F2"));
		GUI.Label(new Rect(20f, 60f, 130f, 50f), "Eyesight:");
		hSlider = GUI.HorizontalSlider(new Rect(20f, 60f, 100f, 20f), eyeSight, 0f, 100f);
	}

	public virtual void DetectObject(Transform obj, float range, float sAngle)
	{
		// No enemy at all, or the last one found is destroyed: nothing is under the light.
		if (obj == null)
		{
			eyeSight = 0;
			marines.enabled = false;
			GunShooter1.Shooting = false;
			return;
		}
		Vector3 vectorToTarget = obj.position - transform.position;
		distance = Vector3.Distance(obj.position, transform.position);
		angle = Vector3.Angle(vectorToTarget, transform.forward);
		// Example: range 10, distance 5, minDistance 0 gives distancePercent 150. A spot angle of 60
		// and angle 15 give (60 + 30) / 60 = 1.5, so eyeSight is 225.
		float distancePercent = ((range + distance) / (range + minDistance)) * 100;
		eyeSight = ((sAngle + (angle * 2)) / sAngle) * distancePercent;
		// The 30-degree limit is fixed; the spot angle only feeds eyeSight.
		if ((distance < light1.range) && (angle <= 30))
		{
			marines.enabled = true;
			GunShooter1.Shooting = true;
			print("(%" + eyeSight.ToString("F2") + ") under light.");
		}
		else
		{
			eyeSight = 0;
			marines.enabled = false;
			GunShooter1.Shooting = false;
		}
	}
}
