/*
 * Exercises the messenger classes without loading a scene, so the constructor only calls
 * SceneTest.Reset to clear every event table between tests. The untyped Messenger, the generic
 * Messenger variants and OVRMessenger are checked for dispatch by arity, signature mismatch
 * errors, listener removal and table cleanup.
 */
using System;
using System.IO;
using Xunit;

public class MessengerTests {
	public MessengerTests() {
		SceneTest.Reset();
	}

	[Fact]
	public void MessengerCallsListenersOfEachArityUntilRemoved() {
		int calls = 0;
		string got = null;
		Callback none = () => calls++;
		Messenger.AddListener("none", none);
		Messenger.AddListener<string>("one", s => got = s);
		Messenger.AddListener<string, int>("two", (s, n) => calls += n);
		Messenger.Broadcast("none");
		Messenger.Broadcast("one", "hi");
		Messenger.Broadcast("two", "x", 5);
		// One call from "none" plus 5 from "two" gives 6.
		Assert.Equal(6, calls);
		Assert.Equal("hi", got);
		Messenger.RemoveListener("none", none);
		Messenger.Broadcast("none");
		Assert.Equal(6, calls);
	}

	[Fact]
	public void MessengerRejectsAnotherSignatureAndLogsAnUnknownRemove() {
		Messenger.AddListener<int>("event", n => {});
		Exception e = Assert.Throws<Exception>(() => Messenger.Broadcast("event"));
		Assert.Equal("Broadcast event \"event\" but listeners have a different signature than the broadcaster.", e.Message);
		// Console output is captured to read the log. The original writer is restored in finally,
		// so a throw cannot leave later tests writing into the StringWriter.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Messenger.RemoveListener("missing", () => {});
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("Attempting to remove a listener for missing", log.ToString());
	}

	[Fact]
	public void TypedMessengersShareOneTableAndDropTheKeyWithTheLastListener() {
		int sum = 0;
		Callback<int, int> two = (a, b) => sum += a + b;
		Callback<int, int, int> three = (a, b, c) => sum += a + b + c;
		Messenger<int, int>.AddListener("two", two);
		Messenger<int, int, int>.AddListener("three", three);
		Messenger<int, int>.Broadcast("two", 1, 2, MessengerMode.REQUIRE_LISTENER);
		Messenger<int, int, int>.Broadcast("three", 1, 2, 3);
		// 1 + 2 plus 1 + 2 + 3 gives 9.
		Assert.Equal(9, sum);
		Messenger<int, int>.RemoveListener("two", two);
		Messenger<int, int, int>.RemoveListener("three", three);
		// Both typed messengers store listeners in MessengerInternal.eventTable. Removing each
		// key's last listener removes the key, which leaves the table empty.
		Assert.Empty(MessengerInternal.eventTable);
		// Without REQUIRE_LISTENER, a broadcast with no listeners does nothing instead of
		// throwing.
		Messenger<int, int>.Broadcast("two", 1, 2);
		Assert.Equal(9, sum);
	}

	[Fact]
	public void TypedMessengerErrorPathsThrow() {
		// The untyped Messenger only logs an unknown remove, but the typed one throws.
		Assert.Throws<Exception>(() => Messenger<int, int>.RemoveListener("none", (a, b) => {}));
		Assert.Throws<Exception>(() => Messenger<int, int>.Broadcast("none", 1, 2, MessengerMode.REQUIRE_LISTENER));
		Messenger<int, int, int>.AddListener("three", (a, b, c) => {});
		Exception e = Assert.Throws<Exception>(() => Messenger<int, int>.Broadcast("three", 1, 2));
		Assert.Equal("Broadcast event \"three\" but listeners have a different signature than the broadcaster.", e.Message);
	}

	[Fact]
	public void OVRMessengerKeepsItsOwnTable() {
		int calls = 0;
		OVRCallback none = () => calls++;
		OVRMessenger.AddListener("event", none);
		// Messenger and OVRMessenger keep separate tables, so only the OVRMessenger broadcast
		// counts.
		Messenger.Broadcast("event");
		OVRMessenger.Broadcast("event");
		Assert.Equal(1, calls);
		OVRMessenger.AddListener<int, int>("two", (a, b) => calls += a * b);
		OVRMessenger.Broadcast("two", 2, 3);
		// 1 plus 2 × 3 gives 7.
		Assert.Equal(7, calls);
		Assert.Throws<Exception>(() => OVRMessenger.Broadcast("two"));
		OVRMessenger.RemoveListener("event", none);
		OVRMessenger.Broadcast("event");
		Assert.Equal(7, calls);
	}
}
