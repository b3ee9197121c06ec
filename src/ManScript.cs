/*
 * Runs one worker on a 2D block grid each frame while the game runs. The worker takes jobs one at
 * a time from the front of its queue and walks to, digs out or places a block; with no job it does
 * a task that depends on manTypeId. Movement adds a horizontal step, a fading jump push and a
 * fixed pull down while airborne, then passes the sum to CharacterController.Move scaled by frame
 * time. Timed work shares one pause: stop counts down by workSpeed per second, and stopped records
 * that a pause is underway, so the effect is applied on the first frame after the countdown ends.
 * Grid cells are read and written through WorldGenerator, and refinery work is reported to the Ore
 * component on the object named World.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Start reads this controller, so Unity adds one whenever the script is attached.
/// </summary>
[RequireComponent (typeof (CharacterController))]
public class ManScript : MonoBehaviour {
    /// <summary>
    /// Man 0 - Miner
    /// Man 1 - Builder
    /// Man 2 - Refinery Owner
    /// Man 3 - Undertaker
    /// </summary>
    private CharacterController cc;
    /// <summary>
    /// Vertical push: set to 10 when a jump starts and lowered by 30 per second, then added to
    /// every move.
    /// </summary>
    private Vector3 jump = Vector3.zero;
    /// <summary>
    /// Index 0 is shown while moving toward lower x; index 1 is shown while moving toward higher x
    /// or when level with a dig target.
    /// </summary>
    public Sprite[] sprites;
    private SpriteRenderer spriteRenderer;
    public byte manId;
    public byte manTypeId;
    public List<Job> jobList = new List<Job>();
    /// <summary>
    /// Prefab placed at the target while a place pause runs. The instance is kept in gm and
    /// destroyed when the pause ends.
    /// </summary>
    public UnityEngine.Object build;
    /// <summary>
    /// Prefab placed at the target while a dig pause runs. It is handled through gm in the same way
    /// as build.
    /// </summary>
    public UnityEngine.Object destroy;
    public GameObject gm;
    public Vector2 gotoPos;
    public Job currentJob;
    /// <summary>
    /// currentJob is read only while this is true, so a stale job left in currentJob has no effect
    /// once the flag is cleared.
    /// </summary>
    public bool doingJob = false;
    public string myName;
    /// <summary>
    /// Remaining pause. While it is above zero no job or idle logic runs, though the jump, gravity
    /// and the final move still do.
    /// </summary>
    private float stop = 0;
    /// <summary>
    /// Set when a pause starts, so the next frame with stop at or below zero applies the action
    /// instead of starting another pause.
    /// </summary>
    private bool stopped = false;
    public float myCost;
    public float speed = 2.5f;
    public float workSpeed = 1;
    private Ore ore;
    private bool canJump = true;
	// Use this for initialization
	void Start () {
        // Reference character controller component
        spriteRenderer = (SpriteRenderer) renderer;
        cc = gameObject.GetComponent<CharacterController>();
        // Needs a GameObject named World that carries an Ore component when the scene starts.
        ore = GameObject.Find("World").GetComponent<Ore>();
	}
	void Update () {
        // While the game is not running, the worker neither moves nor counts down its pause.
        if (GUIScript.isRunning) {
            // Default movement and gravity values
            Vector3 gravity = Vector3.zero;
            Vector3 moveDirection = Vector3.zero;
            // If not stopped
            if (stop <= 0) {
                Vector3 myPos = gameObject.transform.position;
                // Grid column is the rounded world x minus one. For example, x 5.4 rounds to 5 and
                // gives column 4.
                int x = Mathf.RoundToInt(myPos.x) - 1;
                int y = Mathf.RoundToInt(myPos.y);
                // If has job
                if (doingJob == true) {
                    Vector3 jobPos = currentJob.location;
                    int jobX = Mathf.RoundToInt(jobPos.x - 1);
                    int jobY = Mathf.RoundToInt(jobPos.y);
                    // If Task is move
                    if (currentJob.action == 1) {
                        // The walk ends when both x values match to a quarter unit. For example,
                        // 3.1 and 3.0 times 4 both round to 12.
                        if (Mathf.RoundToInt(myPos.x * 4) == Mathf.RoundToInt(jobPos.x * 4)) { doingJob = false; } else {
                            if (myPos.x > jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x - speed, moveDirection.y, moveDirection.z);
                                sprite(0);
                            } else if (myPos.x < jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x + speed, moveDirection.y, moveDirection.z);
                                sprite(1);
                            }

                            // A hit closer than 0.275 on either side counts as a wall, so a
                            // grounded worker jumps over it.
                            if (checkDirection(new Vector3(1, 0, 0)) || checkDirection(new Vector3(-1, 0, 0))) {
                                if (cc.isGrounded) {
                                    jump = new Vector3(jump.x, 10, jump.z);
                                }
                            }
                        }
                    }
                    // Else if Task is dig block
                    else if (currentJob.action == 2) {
                        // After this shift jobPos is the target's world position, while the column
                        // checked is still the rounded job x. For example, job x 4 gives world x 5
                        // and column 4.
                        jobPos.x = jobPos.x + 1;
                        // If Within digging distance
                        if (Vector3.Distance(myPos, jobPos) < 1.1f) {
                            // Within 1.1 units the dig starts: a solid cell gets a 5-unit pause
                            // and a marker, and a cell that is not solid ends the job at once.
                            if (stopped == false) {
                                if (WorldGenerator.IsSolid(jobX + 1, jobY)) {
                                    stopped = true;
                                    stop = 5;
                                    gm = (GameObject) Instantiate(destroy, jobPos, Quaternion.identity);
                                } else {
                                    doingJob = false;
                                    // Finished digging block
                                }
                            } else {
                                Destroy(gm);
                                // After the pause, a block value from 1 to 3 gains 128 (2 becomes
                                // 130), and any other value from 4 to 128 becomes 129. Zero and
                                // values above 128 are left unchanged.
                                if (WorldGenerator.Block(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y)) <= 3 && WorldGenerator.Block(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y)) != 0) {
                                    WorldGenerator.SetBlockAt(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y), (byte) (WorldGenerator.Block(Mathf.RoundToInt(jobPos.x - 1), Mathf.RoundToInt(jobPos.y)) + 128));
                                } else if (WorldGenerator.Block(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y)) <= 128 && WorldGenerator.Block(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y)) != 0) {
                                    WorldGenerator.SetBlockAt(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y), 129);
                                }
                                doingJob = false;
                                stopped = false;
                            }
                            // Else if within dig-able distance
                        } else if (Vector3.Distance(myPos, jobPos) < 1.5f) {
                            canJump = false;
                            if (myPos.x > jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x - speed, moveDirection.y, moveDirection.z);
                                sprite(0);
                            } else if (myPos.x < jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x + speed, moveDirection.y, moveDirection.z);
                                sprite(1);
                            }

                            // Being level to one decimal place forces sprite 1. For example, 4.96
                            // and 5.0 both round to 5.0.
                            if (MyUtil.RoundTo(myPos.x, 1) == MyUtil.RoundTo(jobPos.x, 1)) {
                                sprite(1);
                            }
                        } else {
                            canJump = true;
                            if (myPos.x > jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x - speed, moveDirection.y, moveDirection.z);
                                sprite(0);
                            } else if (myPos.x < jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x + speed, moveDirection.y, moveDirection.z);
                                sprite(1);
                            }

                            if (MyUtil.RoundTo(myPos.x, 1) == MyUtil.RoundTo(jobPos.x, 1)) {
                                sprite(1);
                            }

                            if (checkDirection(new Vector3(1, 0, 0)) || checkDirection(new Vector3(-1, 0, 0))) {
                                // A jump needs a wall within reach, a grounded controller and a
                                // height that differs at one decimal, so a worker already level
                                // with the target does not jump.
                                if (Mathf.RoundToInt(myPos.y * 10) != Mathf.RoundToInt(jobPos.y * 10) && cc.isGrounded && canJump) {
                                    jump = new Vector3(jump.x, 10, jump.z);
                                }
                            }
                        }
                        // Else Task is place block
                    } else if (currentJob.action == 3) {
                        jobPos.x = jobPos.x + 1;
                        // Within 1.2 units a place starts a 15-unit pause and shows the build
                        // marker.
                        if (Vector3.Distance(myPos, jobPos) < 1.2f) {
                            if (stopped == false) {
                                stopped = true;
                                stop = 15;
                                gm = (GameObject) Instantiate(build, jobPos, Quaternion.identity);
                            } else {
                                Destroy(gm);
                                // After the pause the block is written only into a cell that is
                                // not solid. For actionID 1 the worker must also be at least 1
                                // unit from the target, while other ids ignore distance.
                                if (!(Vector3.Distance(myPos, jobPos) < 1) || currentJob.actionID != 1) {
                                    if (!WorldGenerator.IsSolid(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y))) {
                                        WorldGenerator.SetBlockAt(Mathf.RoundToInt(jobPos.x) - 1, Mathf.RoundToInt(jobPos.y), currentJob.actionID);
                                    }
                                }
                                doingJob = false;
                                stopped = false;
                            }
                        } else if (Vector3.Distance(myPos, jobPos) < 1.5f) {
                            canJump = true;
                            if (myPos.x > jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x - speed, moveDirection.y, moveDirection.z);
                                sprite(0);
                            } else if (myPos.x < jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x + speed, moveDirection.y, moveDirection.z);
                                sprite(1);
                            }
                        } else {
                            canJump = true;
                            if (myPos.x > jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x - speed, moveDirection.y, moveDirection.z);
                                sprite(0);
                            } else if (myPos.x < jobPos.x) {
                                moveDirection = new Vector3(moveDirection.x + speed, moveDirection.y, moveDirection.z);
                                sprite(1);
                            }

                            if (checkDirection(new Vector3(1, 0, 0)) || checkDirection(new Vector3(-1, 0, 0))) {
                                if (Mathf.RoundToInt(myPos.y * 10) != Mathf.RoundToInt(jobPos.y * 10) && cc.isGrounded && canJump) {
                                    jump = new Vector3(jump.x, 10, jump.z);
                                }
                            }
                        }
                    }
                    // Else no job has been given
                    // If has other jobs
                } else if (jobList.Count > 0) {
                    // Jobs run oldest first, taken from the front of the list.
                    currentJob = jobList[0];
                    jobList.RemoveAt(0);
                    doingJob = true;
                    // A pause left half done by a cancelled job or a refinery or undertaker cycle
                    // ends here with its effect, so the new job waits its own pause on arrival.
                    if (stopped) {
                        Destroy(gm);
                        stopped = false;
                    }
                    // Else do default task
                } else {
                    // If is a Refinery worker
                    if (manTypeId == 2) {
                        Vector3 pos = gameObject.transform.position;
                        // On a cell of value 202 the worker alternates a pause of 1/workSpeed with
                        // one addRefineryValue call. Because the countdown also runs at workSpeed,
                        // workSpeed 0.5 takes 4 seconds per call and workSpeed 2 takes 0.25
                        // seconds.
                        if (WorldGenerator.Block(Mathf.RoundToInt(pos.x - 1), Mathf.RoundToInt(gameObject.transform.position.y)) == 202) {
                            if (!stopped) {
                                stop = 1 / workSpeed;
                                stopped = true;
                            } else {
                                stopped = false;
                                ore.addRefineryValue();
                            }
                        }
                        // Else if is a Undertaker worker
                    } else if (manTypeId == 3) {
                        // On a cell of value 220 or 221 the worker pauses 10 units, then advances
                        // the lowest matching cell in its own column by one step.
                        if (WorldGenerator.Block(x, y) == 220 || WorldGenerator.Block(x, y) == 221) {
                            if (!stopped) {
                                stop = 10;
                                stopped = true;
                            } else {
                                stopped = false;
                                int drillHeadY = 0;
                                // The scan runs from the top row down and keeps overwriting, so
                                // drillHeadY ends at the lowest matching row.
                                for (int i = WorldGenerator.worldHeight - 1; i >= 0; i--) {
                                    // The values that match are 226 to 230, 232 and 233.
                                    if (WorldGenerator.Block(x, i) >= 226 && WorldGenerator.Block(x, i) <= 230 || (WorldGenerator.Block(x, i) == (128 + 104) || WorldGenerator.Block(x, i) == (128 + 105))) {
                                        drillHeadY = i;
                                    }
                                }
                                // Zero means no match, so a match found only in row 0 is treated
                                // the same way.
                                if (drillHeadY != 0) {
                                    // The matched cell is rewritten: 228 or 229 becomes 224, 230
                                    // becomes 231, and any other match becomes 222.
                                    if (WorldGenerator.Block(x, drillHeadY) == 228 || WorldGenerator.Block(x, drillHeadY) == 229) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY, 128 + 96);
                                    } else if (WorldGenerator.Block(x, drillHeadY) == 230) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY, 128 + 103);
                                    } else {
                                        WorldGenerator.SetBlockAt(x, drillHeadY, 128 + 94);
                                    }

                                    // The cell below takes a value chosen by its current one: 2 or
                                    // 3 gives 228, 0 gives 230, 129 gives 232, 130 gives 233, and
                                    // anything else gives 226.
                                    if (WorldGenerator.Block(x, drillHeadY - 1) == 2 || WorldGenerator.Block(x, drillHeadY - 1) == 3) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY - 1, 228);
                                    } else if (WorldGenerator.Block(x, drillHeadY - 1) == 0) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY - 1, 230);
                                    } else if (WorldGenerator.Block(x, drillHeadY - 1) == (128 + 1)) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY - 1, (128 + 104));
                                    } else if (WorldGenerator.Block(x, drillHeadY - 1) == (128 + 2)) {
                                        WorldGenerator.SetBlockAt(x, drillHeadY - 1, (128 + 105));
                                    } else {
                                        WorldGenerator.SetBlockAt(x, drillHeadY - 1, 226);
                                    }
                                }
                            }
                        }
                    }
                }
                // If stopped
            } else {
                // Decrease stop variable
                stop = stop - (workSpeed * Time.deltaTime);
            }
            // Starting from 10, the push takes about a third of a second to fade.
            if (jump.y > 0) jump.y = jump.y - (Time.deltaTime * 30);
            // Apply gravity when not on the ground
            if (cc.isGrounded == false) {
                // Airborne fall speed stays fixed at 3 per second and does not build up over time.
                gravity = new Vector3(0, -3, 0);
            }

            // Move takes a displacement, so the summed speeds are scaled by frame time. For
            // example, speed 2.5 over 0.02 seconds moves 0.05 units.
            cc.Move((gravity + moveDirection + jump) * Time.deltaTime);
        }
    }
    private void sprite(byte num) {
        spriteRenderer.sprite = sprites[num];
    }
    /// <summary>
    /// Casts an unbounded ray from the worker's position and reports true only when the first hit
    /// is nearer than 0.275. No hit gives false.
    /// </summary>
    private bool checkDirection(Vector3 direction) {
        Ray ray = new Ray(gameObject.transform.position, direction);
        RaycastHit rch;
        if (Physics.Raycast(ray, out rch)) {
            if(rch.distance < 0.275f) {
                return true;
            }
            else {
                return false;
            }
        } else {
            return false;
        }
    }
}
