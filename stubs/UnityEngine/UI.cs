// Stand-in for the game engine's UI and events: texts, images, buttons and sliders hold their values; events call their listeners.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEventBase<TAction> : System.ICloneable
	{
		protected List<TAction> calls = new List<TAction>();
		public void AddListener(TAction call) => calls.Add(call);
		public void RemoveAllListeners() => calls.Clear();

		public object Clone()
		{
			var copy = (UnityEventBase<TAction>)MemberwiseClone();
			copy.calls = calls.ToList();
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase<UnityAction>
	{
		public void Invoke() => calls.ToList().ForEach(call => call());
	}

	public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
	{
		public void Invoke(T0 arg0) => calls.ToList().ForEach(call => call(arg0));
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// Setting value here neither clamps it nor calls onValueChanged, unlike Unity's Slider,
		/// whose setter does both.
		/// </summary>
		public float value;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();
	}
}
