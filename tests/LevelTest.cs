using UnityEngine;
using Xunit;

// The engine's stand-in keeps one level of static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh level, at time 0 with no input.
/// </summary>
public abstract class LevelTest {

	protected LevelTest () {
		Application.LoadLevel("Test");
		Time.time = 0f;
		Time.deltaTime = Room.deltaTime;
		Input.axes.Clear();
	}

	protected static void Near (Vector3 expected, Vector3 actual, float within = 1e-3f) {
		Vector3 difference = expected - actual;
		Assert.True(Mathf.Abs(difference.x) < within && Mathf.Abs(difference.y) < within && Mathf.Abs(difference.z) < within, "expected " + expected + ", got " + actual);
	}
}
