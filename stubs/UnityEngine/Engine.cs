// Stand-in for Unity's player loop, Time and coroutines: not Unity. The start loads a scene with Load and runs frames
// of a fixed length; each frame runs Start where due, FixedUpdate with a physics step, Update, coroutines, LateUpdate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Unscaled length of one frame, in seconds.</summary>
		public static float frameTime = 0.02f;
		internal static bool loading;
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static float fixedTime;

		/// <summary>Objects created from now on wait, as a scene being loaded does, until Load wakes them.</summary>
		public static void BeginLoad() { loading = true; }

		/// <summary>Ends the load: wakes the roots' active objects, in the order given.</summary>
		public static void Load(params GameObject[] roots)
		{
			loading = false;
			foreach (var root in roots) if (root.activeInHierarchy) root.Activate();
		}

		/// <summary>Drops every object and coroutine, as leaving a scene does, and sets time back to its start.</summary>
		public static void Clear()
		{
			components.Clear();
			coroutines.Clear();
			Time.time = fixedTime = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void RunFrame()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = frameTime;
			var deltaTime = Time.deltaTime = frameTime * Time.timeScale;
			Time.time += deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				foreach (var c in components.ToArray())
					if (c is Rigidbody2D body && body.gameObject.activeInHierarchy) body.Step(Time.fixedDeltaTime);
				RunCoroutines(true);
				Time.deltaTime = deltaTime;
			}
			Send("Update");
			RunCoroutines(false);
			Send("LateUpdate");
		}

		static void Send(string message)
		{
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.started) { b.started = true; b.Send("Start"); }
				b.Send(message);
			}
		}

		static void RunCoroutines(bool fixedStep)
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (fixedStep != c.current is WaitForFixedUpdate) continue;
				if (c.current is WaitForSeconds && Time.time < c.resumeAt) continue;
				if (c.current == null && c.frame == Time.frameCount) continue;
				c.Step();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object current;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			if (done) return;
			try { done = !routine.MoveNext(); }
			catch (System.Exception e) { done = true; System.Console.WriteLine("Exception in coroutine of " + owner.GetType().Name + ": " + e); }
			if (done) return;
			current = routine.Current;
			frame = Time.frameCount;
			if (current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
