// Stand-in for the engine's Transform (UnityEngine): a pose under a parent, kept consistent through the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Quaternion localRotationValue = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// Parts changed by hand are stored normalised.
		public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value.normalized; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 keepPosition = position;
				Quaternion keepRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = keepPosition;
				// World position and rotation are kept but world scale is not, which Unity also
				// keeps by adjusting localScale.
				rotation = keepRotation;
			}
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? inParent : parent.TransformPoint(inParent);
		}

		Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 inParent = parent == null ? world : parent.InverseTransformPoint(world);
			Vector3 unscaled = localRotation.inverse * (inParent - localPosition);
			return new Vector3(unscaled.x / localScale.x, unscaled.y / localScale.y, unscaled.z / localScale.z);
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.inverse * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 forward
		{
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.LookRotation(value);
		}

		// Turns +z toward the target, keeping the world's up.
		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
		}

		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		public void RotateAroundLocal(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle * 180 / (float)System.Math.PI, axis);
	}
}
