/*
 * Moves the camera each frame to sit distance behind the target and height above it, easing toward
 * the target's yaw and height rather than snapping to them.
 */
namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : UnityEngine.MonoBehaviour
	{
		private void Start()
		{
		}

		/// <summary>
		/// LateUpdate runs after Update, so the camera follows the target's position for this
		/// frame.
		/// </summary>
		private void LateUpdate()
		{
			if (!this.target)
			{
				return;
			}
			float wantedRotationAngle = this.target.eulerAngles.y;
			float wantedHeight = this.target.position.y + this.height;
			float currentRotationAngle = base.transform.eulerAngles.y;
			float currentHeight = base.transform.position.y;
			// The lerp fraction is damping times frame time: damping 3 at 0.02 s closes 6% of the
			// gap per frame.
			currentRotationAngle = UnityEngine.Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * UnityEngine.Time.deltaTime);
			currentHeight = UnityEngine.Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * UnityEngine.Time.deltaTime);
			UnityEngine.Quaternion currentRotation = UnityEngine.Quaternion.Euler(0f, currentRotationAngle, 0f);
			base.transform.position = this.target.position;
			// Backing off along the eased yaw keeps the camera behind the target as it turns.
			base.transform.position -= currentRotation * UnityEngine.Vector3.forward * this.distance;
			base.transform.position = new UnityEngine.Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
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
