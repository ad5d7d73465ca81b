// Stand-in for the game engine's screen and keyboard: a console host that takes one command a line.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		public static void Run(TextReader input, TextWriter output)
		{
			for (string line; (line = input.ReadLine()) != null;)
				output.Write(Do(line));
		}

		public static string Do(string line)
		{
			var words = line.Trim().Split(' ', 2);
			var arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "":
					return "";
				case "press":
					return Key(arg, true, true);
				case "hold":
					return Key(arg, true, false);
				case "release":
					return Key(arg, false, true);
				case "run":
					if (!int.TryParse(arg, out int frames))
						return $"not a number: {arg}\n";
					while (frames-- > 0)
						Engine.Frame();
					return "";
				case "click":
					foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && (o.name == arg || o.GetComponent<Text>()?.text == arg)).ToList())
						for (var t = o.transform; t != null; t = t.parent)
							if (t.GetComponent<Button>() is Button button)
							{
								button.onClick.Invoke();
								return "";
							}
					return $"no button {arg}\n";
				case "slide":
					var parts = arg.Split(' ');
					var slider = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == parts[0])?.GetComponent<Slider>();
					if (slider == null || parts.Length != 2 || !float.TryParse(parts[1], out float value))
						return $"no slider {arg}\n";
					slider.value = value;
					slider.onValueChanged.Invoke(value);
					return "";
				case "screen":
					return Screen();
				case "list":
					return string.Concat(Engine.objects.Where(o => o.activeInHierarchy && o.tag == arg).Select(o => $"{o.name} {o.transform.position} {o.transform.eulerAngles}\n"));
				default:
					return $"unknown command {words[0]}\n";
			}
		}

		static string Key(string name, bool down, bool up)
		{
			if (!Enum.TryParse(name, true, out KeyCode key) || !Enum.IsDefined(key))
				return $"unknown key {name}\n";
			if (down)
			{
				Input.down.Add(key);
				Input.held.Add(key);
				Engine.Frame();
				Input.down.Clear();
			}
			if (up)
			{
				Input.held.Remove(key);
				Input.up.Add(key);
				Engine.Frame();
				Input.up.Clear();
			}
			return "";
		}

		internal static string Screen()
		{
			var screen = new StringBuilder($"level {Application.loadedLevel}\n");
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (var c in o.components)
					if (c is Text text && text.enabled)
						screen.Append($"{o.name}: {text.text?.Replace('\n', ' ')}\n");
					else if (c is Slider slider)
						screen.Append($"{o.name} = {slider.value:0.##}\n");
					else if (c is Image image)
						screen.Append($"{o.name} {image.color}\n");
					else if (c is AudioSource audio && audio.isPlaying)
						screen.Append($"{o.name} plays {audio.clip?.name} at {audio.volume:0.##}\n");
			return screen.ToString();
		}
	}
}
