/*
 * Holds one unit of work: a worker type, a location, an action byte, an optional actionID and the
 * ID of the worker doing it. The eight constructors cover each mix of unassigned or assigned
 * worker and Vector2 or integer coordinates.
 */
using UnityEngine;

public class Job {
	public byte workerType;
	/// <summary>
	/// The unassigned constructors set this to 100000 instead of leaving it at 0.
	/// </summary>
	public int workerID;
	public Vector2 location;
	public byte action;
	/// <summary>
	/// Stays 0 for the first four constructors; only the aid-job constructors set it.
	/// </summary>
	public byte actionID;
  /// <summary>
  /// Unassigned job.
  /// </summary>
  /// <param name="workerTypeNew">Worker type (use WorkerTypes static class).</param>
  /// <param name="locationNew">Location</param>
  /// <param name="actionNew">Action</param> 
	public Job(byte workerTypeNew, Vector2 locationNew, byte actionNew){
		workerType = workerTypeNew;
		location = locationNew;
		workerID = 100000;
		action = actionNew;
	}
  /// <summary>
  /// Unassigned job.
  /// </summary>
  /// <param name="workerTypeNew">Worker type (use WorkerTypes static class).</param>
  /// <param name="x">X location</param>
  /// <param name="y">Y location</param>
  /// <param name="actionNew">Action</param>
  public Job(byte workerTypeNew, int x, int y, byte actionNew){
		workerType = workerTypeNew;
		// Integer coordinates are stored as floats, so (3, 4) becomes (3.0, 4.0).
		location = new Vector2 (x, y);
		workerID = 100000;
		action = actionNew;
	}

  public Job(byte workerTypeNew, int workerIDNew, Vector2 locationNew, byte actionNew){
		workerType = workerTypeNew;
		workerID = workerIDNew;
		location = locationNew;
		action = actionNew;
	}
	/// <summary>
	/// The coordinates here are short, so x and y must lie within -32768 to 32767.
	/// </summary>
	public Job(byte workerTypeNew, int workerIDNew, short x, short y, byte actionNew){
		workerType = workerTypeNew;
		workerID = workerIDNew;
		location = new Vector2 (x, y);
		action = actionNew;
	}
	//aid jobs
	public Job(byte workerTypeNew, Vector2 locationNew, byte actionNew, byte actionID){
		workerType = workerTypeNew;
		location = locationNew;
		workerID = 100000;
		action = actionNew;
		this.actionID = actionID;
	}
	public Job(byte workerTypeNew, int x, int y, byte actionNew, byte actionID){
		workerType = workerTypeNew;
		location = new Vector2 (x, y);
		workerID = 100000;
		action = actionNew;
		this.actionID = actionID;
	}
	public Job(byte workerTypeNew, int workerIDNew, Vector2 locationNew, byte actionNew, byte actionID){
		workerType = workerTypeNew;
		workerID = workerIDNew;
		location = locationNew;
		action = actionNew;
		this.actionID = actionID;
	}
	public Job(byte workerTypeNew, int workerIDNew, short x, short y, byte actionNew, byte actionID){
		workerType = workerTypeNew;
		workerID = workerIDNew;
		location = new Vector2 (x, y);
		action = actionNew;
		this.actionID = actionID;
	}
}
