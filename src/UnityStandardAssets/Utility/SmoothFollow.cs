namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// Camera rig that trails the target, damping only its yaw and height; the horizontal distance
	/// is applied exactly every frame.
	/// </summary>
	public class SmoothFollow : UnityEngine.MonoBehaviour
	{
		private void Start()
		{
		}

		/// <summary>
		/// LateUpdate runs after the target has moved this frame, so the camera uses the target's
		/// final pose.
		/// </summary>
		private void LateUpdate()
		{
			if (!this.target)
			{
				return;
			}
			float y = this.target.eulerAngles.y;
			float num = this.target.position.y + this.height;
			float y2 = base.transform.eulerAngles.y;
			float num2 = base.transform.position.y;
			// The lerp factor is damping times frame time. Example: rotationDamping 3 at 0.02 s
			// gives 0.06 of the remaining angle per frame.
			y2 = UnityEngine.Mathf.LerpAngle(y2, y, this.rotationDamping * UnityEngine.Time.deltaTime);
			num2 = UnityEngine.Mathf.Lerp(num2, num, this.heightDamping * UnityEngine.Time.deltaTime);
			UnityEngine.Quaternion quaternion = UnityEngine.Quaternion.Euler(0f, y2, 0f);
			// Start at the target, back off along the damped yaw by distance, then replace the
			// height with the damped one.
			base.transform.position = this.target.position;
			base.transform.position -= quaternion * UnityEngine.Vector3.forward * this.distance;
			base.transform.position = new UnityEngine.Vector3(base.transform.position.x, num2, base.transform.position.z);
			base.transform.LookAt(this.target);
		}

		[UnityEngine.SerializeField]
		private UnityEngine.Transform target;

		[UnityEngine.SerializeField]
		private float rotationDamping;

		[UnityEngine.SerializeField]
		private float heightDamping;

		[UnityEngine.SerializeField]
		private float distance = 10f;

		[UnityEngine.SerializeField]
		private float height = 5f;
	}
}
