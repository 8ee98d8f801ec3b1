// Stand-in for the 3D physics step's trigger events: OnTriggerEnter(Collider), which the car-trip lane points and coins receive.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Collider
	{
		HashSet<Collider> m_touching;

		/// Runs in each frame's fixed step, as the physics step does: a collider whose bounds have come to overlap
		/// another's since the last step sends OnTriggerEnter(other) to its object once, when one of the two is a trigger
		/// and the other solid (there are no 3D rigidbodies here: the solid collider stands for the moving body).
		void FixedUpdate()
		{
			var now = new HashSet<Collider>();
			var b = bounds;
			foreach (var other in FindObjectsOfType<Collider>())
				if (other != this && isTrigger != other.isTrigger && b.Intersects(other.bounds)) now.Add(other);
			foreach (var other in now)
				if (m_touching == null || !m_touching.Contains(other)) Engine.SendMessage(gameObject, "OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver, true);
			m_touching = now;
		}
	}
}
