using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gnomon turns all the clocks of a scene at GameState.rotationSpeed degrees per second; each
/// 360/num_divs_time degrees of its turn is one hour. A press selects the clock that stands at hour
/// 0 at that moment.
/// </summary>
public class Gnomon : MonoBehaviour {

	// Id that the next clock added receives
	public int next_clock_id;
	public int current_number_clocks;

	// The clocks by id
	public Dictionary<int, BClock> BClocks;

	// Degrees turned since the last hour, and the time they were counted up to
	float angle;
	float last_time;

	void Awake() {
		// Made here, so that every instance has its own table.
		BClocks = new Dictionary<int, BClock>();
		next_clock_id = 0;
		current_number_clocks = 0;
		angle = 0;
		last_time = Time.time;
	}

	void Update() {
		turn(Time.time);
	}

	/// <summary>
	/// The clock goes on the widget's "Selector" child, which carries the view. Clock id starts at
	/// hour (num_divs_time - id), so that it stands at hour 0 id hours from now.
	/// </summary>
	public void add_bclock(GameObject widget) {
		int hour = (Config.num_divs_time - next_clock_id % Config.num_divs_time) % Config.num_divs_time;
		BClock clock = new BClock(next_clock_id, hour, 0, widget.transform.Find("Selector").gameObject);
		clock.view.update_view(hour, Config.reinforcement_active);
		BClocks[next_clock_id] = clock;
		current_number_clocks++;
		next_clock_id++;
	}

	// Only drops the clock: the callers destroy the widgets themselves.
	public void remove_clock(int id) {
		if (BClocks.Remove(id))
			current_number_clocks--;
	}

	/// <summary>
	/// Brings the clocks up to time and returns the id of the clock at hour 0, after calling its
	/// win(), or -1 when none is.
	/// </summary>
	public int select(float time) {
		turn(time);
		foreach (BClock clock in BClocks.Values) {
			if (clock.current_hour == 0) {
				clock.win();
				return clock.id;
			}
		}
		return -1;
	}

	// Turns the gnomon up to time; every clock moves on one hour each 360/num_divs_time degrees.
	void turn(float time) {
		angle += (time - last_time) * GameState.rotationSpeed;
		last_time = time;
		float hour = 360f / Config.num_divs_time;
		while (angle >= hour) {
			angle -= hour;
			foreach (BClock clock in BClocks.Values)
				clock.increment();
		}
	}
}
