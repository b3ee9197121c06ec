/*
 * Spawns four kinds of worker from prefabs, keeps them in static id-keyed dictionaries, and turns
 * mouse input into jobs for those workers. Each frame Update reads the mouse. A left press goes
 * through WorkerCommand, which either selects a clicked worker or queues a job for the selected
 * worker type and mode. In drag mode, held cells are gathered and queued as digger jobs on
 * release. Jobs wait in the static jobs list until allocateJob appends each to the jobList of the
 * matching worker's ManScript and empties the list. Job workerType 1 to 4 maps to diggers,
 * builders, refiners and drillers, and the job's workerID is a key into that type's script
 * dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorkerPool : MonoBehaviour {
    /// <summary>
    /// Prefabs cloned by the matching create method; each needs a ManScript component, since the
    /// create methods set fields on what GetComponent returns right after Instantiate.
    /// </summary>
    public UnityEngine.Object digger;
    public UnityEngine.Object builder;
    public UnityEngine.Object driller;
    public UnityEngine.Object refiner;
    public UnityEngine.Object boxPrefab;
    /// <summary>
    /// Reticle object that Update moves, on each running frame, to the rounded point under the
    /// mouse.
    /// </summary>
    public GameObject box;
    /// <summary>
    /// Cells gathered during a drag in worker mode 2, held as the hit x minus 1 and the hit y, both
    /// rounded; emptied when the drag ends.
    /// </summary>
    public List<Vector2> selected = new List<Vector2>();

    /// <summary>
    /// Static, so every WorkerPool shares them. Keys are taken from Count at creation, so with no
    /// removals they run 0, 1, 2 and so on, and a type's object and script dictionaries share keys.
    /// </summary>
    public static Dictionary<int, GameObject> diggers = new Dictionary<int, GameObject>();
    public static Dictionary<int, ManScript> diggerScripts = new Dictionary<int, ManScript>();
    public static Dictionary<int, GameObject> builders = new Dictionary<int, GameObject>();
    public static Dictionary<int, ManScript> builderScripts = new Dictionary<int, ManScript>();
    public static Dictionary<int, GameObject> drillers = new Dictionary<int, GameObject>();
    public static Dictionary<int, ManScript> drillerScripts = new Dictionary<int, ManScript>();
    public static Dictionary<int, GameObject> refiners = new Dictionary<int, GameObject>();
    public static Dictionary<int, ManScript> refinerScripts = new Dictionary<int, ManScript>();
    /// <summary>
    /// Jobs queued by createJob, waiting for allocateJob to hand them out and clear the list.
    /// </summary>
    public static List<Job> jobs = new List<Job>();

    /// <summary>
    /// Lets the frame after a drag's first cell skip the membership test; see the trace in Update.
    /// </summary>
    bool firstDragUpdate = true;
    // The cell under the press that began a drag; -1, -1 while there is none.
    Vector2 pressedCell = new Vector2(-1, -1);

    /// <summary>
    /// Spawns a digger at (x, y, -0.5) and returns its id, the dictionary count before the add. The
    /// name appends the count and then 1 as text, so the first digger is Digger_01 and the eleventh
    /// Digger_101. Cost is workSpeed times 100 plus walkSpeed times 50, passed to MyUtil.RoundTo
    /// with 2; for workSpeed 1.5 and walkSpeed 2 that is 150 + 100 = 250.
    /// </summary>
    public int createDigger(int x, int y, string name, float workSpeed, float walkSpeed) {

        int id = diggers.Count;
        GameObject _worker = (GameObject)Instantiate(digger, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Digger_" + diggers.Count + (1);
        diggers.Add(diggers.Count, _worker);
        // diggerScripts.Count still equals the new key here, so this looks up the object just
        // added.
        diggerScripts.Add(diggerScripts.Count, diggers[diggerScripts.Count].GetComponent<ManScript>());
        // Count minus one after the add equals id. The byte cast wraps ids of 256 and up, so ids 0
        // and 256 both get manId 0.
        diggerScripts[id].manId = (byte)(diggers.Count - 1);
        diggerScripts[id].speed = walkSpeed;
        diggerScripts[id].workSpeed = workSpeed;
        diggerScripts[id].name = name;
        diggerScripts[id].myCost = MyUtil.RoundTo((workSpeed * 100f) + (walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    /// <summary>
    /// Same steps as the overload above, with the name and both speeds read from the worker value;
    /// manId is set straight from id.
    /// </summary>
    public int createDigger(int x, int y, worker w) {
        int id = diggers.Count;
        GameObject _worker = (GameObject)Instantiate(digger, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Digger_" + diggers.Count + (1);
        diggers.Add(diggers.Count, _worker);
        diggerScripts.Add(diggerScripts.Count, diggers[diggerScripts.Count].GetComponent<ManScript>());
        diggerScripts[id].manId = (byte)id;
        diggerScripts[id].speed = w.walkSpeed;
        diggerScripts[id].workSpeed = w.workSpeed;
        diggerScripts[id].name = w.name;
        diggerScripts[id].myCost = MyUtil.RoundTo((w.workSpeed * 100f) + (w.walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    /// <summary>
    /// Builder counterpart of createDigger, with the same id, naming and cost rules, stored in
    /// builders and builderScripts.
    /// </summary>
    public int createBuilder(int x, int y, string name,float workSpeed, float walkSpeed) {
        int id = builders.Count;
        GameObject _worker = (GameObject)Instantiate(builder, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Builder_" + builders.Count + (1);
        builders.Add(id, _worker);
        builderScripts.Add(builderScripts.Count, builders[id].GetComponent<ManScript>());
        builderScripts[id].manId = (byte)id;
        builderScripts[id].speed = walkSpeed;
        builderScripts[id].workSpeed = workSpeed;
        builderScripts[id].name = name;
        builderScripts[id].myCost = MyUtil.RoundTo((workSpeed * 100f) + (walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    /// <summary>
    /// Same as the builder overload above, taking name and speeds from the worker value.
    /// </summary>
    public int createBuilder(int x, int y, worker w) {
        int id = builders.Count;
        GameObject _worker = (GameObject)Instantiate(builder, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Builder_" + builders.Count + (1);
        builders.Add(id, _worker);
        builderScripts.Add(id, builders[id].GetComponent<ManScript>());
        builderScripts[id].manId = (byte)id;
        builderScripts[id].speed = w.walkSpeed;
        builderScripts[id].workSpeed = w.workSpeed;
        builderScripts[id].name = w.name;
        builderScripts[id].myCost = MyUtil.RoundTo((w.workSpeed * 100f) + (w.walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }
    /// <summary>
    /// Driller counterpart of createDigger, stored in drillers and drillerScripts.
    /// </summary>
    public int createDriller(int x, int y, string name, float workSpeed, float walkSpeed) {
        int id = drillers.Count;
        GameObject _worker = (GameObject)Instantiate(driller, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Driller_" + drillers.Count + (1);
        drillers.Add(id, _worker);
        drillerScripts.Add(drillerScripts.Count, drillers[id].GetComponent<ManScript>());
        drillerScripts[id].manId = (byte)id;
        drillerScripts[id].speed = walkSpeed;
        drillerScripts[id].workSpeed = workSpeed;
        drillerScripts[id].name = name;
        drillerScripts[id].myCost = MyUtil.RoundTo((workSpeed * 100f) + (walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    public int createDriller(int x, int y, worker w) {
        int id = drillers.Count;
        GameObject _worker = (GameObject)Instantiate(driller, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Driller_" + drillers.Count + (1);
        drillers.Add(id, _worker);
        drillerScripts.Add(id, drillers[id].GetComponent<ManScript>());
        drillerScripts[id].manId = (byte)id;
        drillerScripts[id].speed = w.walkSpeed;
        drillerScripts[id].workSpeed = w.workSpeed;
        drillerScripts[id].name = w.name;
        drillerScripts[id].myCost = MyUtil.RoundTo((w.workSpeed * 100f) + (w.walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    /// <summary>
    /// Refiner counterpart of createDigger, stored in refiners and refinerScripts.
    /// </summary>
    public int createRefiner(int x, int y, string name, float workSpeed, float walkSpeed) {
        int id = refiners.Count;
        GameObject _worker = (GameObject)Instantiate(refiner, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Refiner_" + refiners.Count + (1);
        refiners.Add(id, _worker);
        refinerScripts.Add(refinerScripts.Count, refiners[id].GetComponent<ManScript>());
        refinerScripts[id].manId = (byte)id;
        refinerScripts[id].speed = walkSpeed;
        refinerScripts[id].workSpeed = workSpeed;
        refinerScripts[id].name = name;
        refinerScripts[id].myCost = MyUtil.RoundTo((workSpeed*100f)+(walkSpeed * 50f),2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    public int createRefiner(int x, int y, worker w) {
        int id = refiners.Count;
        GameObject _worker = (GameObject)Instantiate(refiner, new Vector3(x, y, -0.5f), Quaternion.identity);
        _worker.name = "Refiner_" + refiners.Count + (1);
        refiners.Add(id, _worker);
        refinerScripts.Add(id, refiners[id].GetComponent<ManScript>());
        refinerScripts[id].manId = (byte)id;
        refinerScripts[id].speed = w.walkSpeed;
        refinerScripts[id].workSpeed = w.workSpeed;
        refinerScripts[id].name = w.name;
        refinerScripts[id].myCost = MyUtil.RoundTo((w.workSpeed * 100f) + (w.walkSpeed * 50f), 2);
        Debug.Log("Created Worker: " + _worker.name + ".");
        return id;
    }

    /// <summary>
    /// Acts on one left click. It raycasts from the mouse, and a hit on the Sky or World object is
    /// read in cell coordinates, where the cell x is the hit x minus 1, rounded. A hit on any other
    /// object is taken as a worker and selected. selectedMode comes from the caller, while the shop
    /// check reads GUIScript.selectedWorkerMode itself.
    /// </summary>
    public static void WorkerCommand(byte selectedMode) {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;


        if (Physics.Raycast(ray, out hit)) {



            if (hit.transform.gameObject.name == "Sky" || hit.transform.gameObject.name == "World") {
                // In mode 0, a click on a block with id 201 opens the shop window and records that
                // cell as its position.
                if (GUIScript.selectedWorkerMode == 0) {
                    if (WorldGenerator.Block(Mathf.RoundToInt(hit.point.x - 1),Mathf.RoundToInt(hit.point.y)) == 201) {
                        GUIScript.shopWindow = true;
                        GUIScript.shopPos = new Vector2(Mathf.RoundToInt(hit.point.x - 1),Mathf.RoundToInt(hit.point.y));
                    }
                }
                // Worker type 0 maps to job type 1, the diggers. Mode 1 needs a cell that is not
                // solid; mode 2 needs a solid one.
                if (GUIScript.selectedWorkerType == 0) {

                    if (selectedMode == 1) {
                        if (!WorldGenerator.IsSolid(hit.point.x - 1,hit.point.y)) {
                            // The solidity test uses the shifted x, but the job keeps the rounded
                            // hit x. A hit at x 5.2 tests x 4.2 and queues x 5.
                            createJob(1, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x), (short)Mathf.RoundToInt(hit.point.y), 1);
                        }
                    }
                    else if (selectedMode == 2) {
                        if (WorldGenerator.IsSolid(Mathf.RoundToInt(hit.point.x - 1),Mathf.RoundToInt(hit.point.y))) {
                            // Mode 2 queues the shifted cell, the same coordinates the drag in
                            // Update collects.
                            createJob(1, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x - 1), (short)Mathf.RoundToInt(hit.point.y), 2);
                        }
                    }

                }
                else if (GUIScript.selectedWorkerType == 1) {

                    // Worker type 1 maps to job type 2, the builders.
                    if (selectedMode == 1) {
                        if (!WorldGenerator.IsSolid(hit.point.x - 1, hit.point.y)) {
                            createJob(2, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x), (short)Mathf.RoundToInt(hit.point.y), 1);
                        }
                    }
                    else if (selectedMode == 3) {//build building
                        // Building needs a cell that is not solid and that
                        // WorldGenerator.IsSurrounded does not report as surrounded.
                        if (!WorldGenerator.IsSolid(Mathf.RoundToInt(hit.point.x - 1), Mathf.RoundToInt(hit.point.y))) {
                            if (!WorldGenerator.IsSurrounded(Mathf.RoundToInt(hit.point.x - 1), Mathf.RoundToInt(hit.point.y))) {

                                // Buildings 202 and 220 each cost 2000, taken before the job is
                                // queued; if the money is short, nothing is queued. Building 1 is
                                // queued at no cost, and any other id queues nothing. The building
                                // id travels as the job's actionID.
                                if (GUIScript.selectedBuildingID == 202 && Money.canAfford(2000)) {
                                    Money.RemoveMoney(2000);
                                    createJob(2, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x - 1), (short)Mathf.RoundToInt(hit.point.y), 3, GUIScript.selectedBuildingID);
                                }
                                if (GUIScript.selectedBuildingID == 220 && Money.canAfford(2000)) {
                                    Money.RemoveMoney(2000);
                                    createJob(2, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x - 1), (short)Mathf.RoundToInt(hit.point.y), 3, GUIScript.selectedBuildingID);
                                }
                                if (GUIScript.selectedBuildingID == 1) {
                                    createJob(2, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x - 1), (short)Mathf.RoundToInt(hit.point.y), 3, GUIScript.selectedBuildingID);
                                }
                            }
                        }
                    }
                }
                else if (GUIScript.selectedWorkerType == 2) {
                    // Worker type 2 maps to job type 3, which allocateJob hands to refiners.
                    Debug.Log("selectedWorkerTypeCheck");
                    if (selectedMode == 1) {
                        if (!WorldGenerator.IsSolid(hit.point.x - 1, hit.point.y)) {
                            Debug.Log("jobMade");
                            createJob(3, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x), (short)Mathf.RoundToInt(hit.point.y), 1);
                        }
                    }
                }
                else if (GUIScript.selectedWorkerType == 3) {
                    // Worker type 3 maps to job type 4, handed to drillers. Types 2 and 3 handle
                    // only mode 1.
                    if (selectedMode == 1) {
                        if (!WorldGenerator.IsSolid(hit.point.x - 1, hit.point.y)) {
                            createJob(4, GUIScript.selectedWorkerId, (short)Mathf.RoundToInt(hit.point.x), (short)Mathf.RoundToInt(hit.point.y), 1);
                        }
                    }
                }
            }
            else {
                // Later jobs from WorkerCommand go to this id and type, so the clicked object must
                // carry a ManScript.
                GUIScript.selectedWorkerId = hit.transform.gameObject.GetComponent<ManScript>().manId;
                GUIScript.selectedWorkerType = hit.transform.gameObject.GetComponent<ManScript>().manTypeId;
            }
        }


    }
    /// <summary>
    /// Each createJob overload only appends to jobs. Nothing reaches a worker until allocateJob
    /// runs.
    /// </summary>
    public static void createJob(byte workerType, Vector2 location, byte action) {
        jobs.Add(new Job(workerType, location, action));
    }
    public static void createJob(byte workerType, short x, short y, byte action) {
        jobs.Add(new Job(workerType,x,y,action));
    }

    public static void createJob(byte workerType,int workerID, Vector2 location, byte action) {
        jobs.Add(new Job(workerType,workerID, location, action));
        Debug.Log("JOB ADDED " + workerType + " " + workerID + " " + action);
    }
    public static void createJob(byte workerType,int workerID, short x, short y, byte action) {
        jobs.Add(new Job(workerType,workerID,x, y, action));
    }
    public static void createJob(byte workerType, Vector2 location, byte action, byte actionID) {
        jobs.Add(new Job(workerType, location, action, actionID));
    }
    public static void createJob(byte workerType, int workerID, Vector2 location, byte action, byte actionID) {
        jobs.Add(new Job(workerType, workerID, location, action, actionID));
    }
    /// <summary>
    /// WorkerCommand uses this overload for builds, with the building id as actionID.
    /// </summary>
    public static void createJob(byte workerType, int workerID, short x, short y, byte action, byte actionID) {
        jobs.Add(new Job(workerType,workerID, x, y, action,actionID));
    }
    /// <summary>
    /// Hands every queued job to one worker. workerType picks the script dictionary, and
    /// job.workerID picks the entry whose jobList receives the job. A job is skipped only when its
    /// type has no workers at all.
    /// </summary>
    void allocateJob() {

        foreach (Job job in jobs) {
            if(job.workerType == 1) {
                if(diggers.Count != 0) {
                    // job.workerID must be a key of this type's script dictionary, or the indexer
                    // throws.
                    diggerScripts[job.workerID].jobList.Add(job);
                }
            }
            if(job.workerType == 2) {
                if (builders.Count != 0) {
                    builderScripts[job.workerID].jobList.Add(job);
                }
            }
            if(job.workerType == 3) {
                if (refiners.Count != 0) {
                    refinerScripts[job.workerID].jobList.Add(job);
                }
            }
            if(job.workerType == 4) {
                if (drillers.Count != 0) {
                    drillerScripts[job.workerID].jobList.Add(job);
                }
            }
        }
        // Clearing drops jobs whose type is outside 1 to 4 or whose type had no workers, so they
        // are never retried.
        jobs.Clear();
    }

    /// <summary>
    /// Runs the drag selection and reticle while GUIScript.isRunning is set, then handles a fresh
    /// left press. The drag block runs first, so pressedCell is set before WorkerCommand queues the
    /// pressed cell in the same frame.
    /// </summary>
    void Update() {

        if (GUIScript.isRunning) {
            if (GUIScript.selectedWorkerMode == 2) {
                // The drag continues while the left button is held and GUIScript.mouseOverGUI()
                // returns true; as soon as either stops, the else branch ends the drag.
                if (Input.GetMouseButton(0) && GUIScript.mouseOverGUI()) {
                    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;

                    if (Physics.Raycast(ray, out hit)) {
                        bool valid = false;
                        // Trace: on the first frame, selected is empty, the loop does not run and
                        // cell A is added. On the second frame, the flag branch marks the cell
                        // valid, so nothing is added even if the mouse moved. From the third frame
                        // on, a cell is added only if it is not already in the list.
                        foreach (Vector2 v2 in selected) {
                            if (!firstDragUpdate) {
                                if (v2.x == Mathf.Round(hit.point.x - 1)) {
                                    if (v2.y == (Mathf.Round(hit.point.y))) {
                                        valid = true;
                                    }
                                }
                            }
                            else {
                                firstDragUpdate = false;
                                valid = true;
                            }

                        }
                        if (!valid) {
                            selected.Add(new Vector2(Mathf.RoundToInt(hit.point.x - 1), Mathf.RoundToInt(hit.point.y)));
                        }
                        // The click of the press queues its own cell (WorkerCommand), so the
                        // release does not queue it again.
                        if (Input.GetMouseButtonDown(0)) {
                            pressedCell = new Vector2(Mathf.RoundToInt(hit.point.x - 1), Mathf.RoundToInt(hit.point.y));
                        }
                    }
                }
                else {
                    // This branch also runs on every mode 2 frame without a drag, when selected is
                    // empty, so then it only calls allocateJob.
                    firstDragUpdate = true;
                    foreach (Vector2 v2 in selected) {
                        // Every other dragged cell becomes a type 1 (digger) job with action 2,
                        // assigned to the currently selected worker id.
                        if (v2 != pressedCell) {
                            createJob(1, GUIScript.selectedWorkerId, v2, 2);
                        }
                    }
                    selected.Clear();
                    // The reset keeps a later release from skipping a cell that matches an old
                    // press.
                    pressedCell = new Vector2(-1, -1);
                    allocateJob();
                }
            }
            // The reticle uses the rounded hit x without the minus 1 shift that the job cells use.
            Ray workerModeReticleRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit workerModeReticleHit;
            if (Physics.Raycast(workerModeReticleRay, out workerModeReticleHit)) {
                box.transform.position = new Vector3(Mathf.RoundToInt(workerModeReticleHit.point.x), Mathf.RoundToInt(workerModeReticleHit.point.y), -1.0f);
            }
        }

        // The sound plays on any left press, even when the game is not running.
        if (Input.GetMouseButtonDown(0)) {
            WorldGenerator.cameraScript.playSound(1);

            if (GUIScript.isRunning) {
                if (GUIScript.mouseOverGUI()) {
                    WorkerCommand(GUIScript.selectedWorkerMode);
                }
                // allocateJob runs on each press while the game is running, even when the click is
                // not passed to WorkerCommand.
                allocateJob();
            }

        }
    }
}
