/*
 * Generates a random 2D block world, keeps it in a shared byte grid, and turns that grid into a
 * textured render mesh and a collision mesh on one Unity object. Start fills the grid once with
 * layered Perlin noise. BuildMesh then walks every cell, filling vertex, triangle, UV and collider
 * lists, and UpdateMesh uploads those lists and empties them; the two must run in that order.
 * Cells change through the static SetBlockAt methods, which raise the static update flag so the
 * next frame rebuilds both meshes while the game runs. Update also counts the remaining ore every
 * ten seconds to detect a win, and a small worker class prices a worker from its speeds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Start fetches MeshFilter, MeshCollider and Ore from this same object, so all three must be
/// attached to it.
/// </summary>
public class WorldGenerator : MonoBehaviour
{

    /**
     * BLOCKS:   0=air 1=stone 2=dirt 3=grass 4=coal 5=iron 6=copper 7=tin 8=silver 9=gold 10=ruby 11=sapphire 12=emerald 13=diamond 129=backwallstone 130=backwalldirt 131=backwallgrass
     */
    private int colCount;
    private Mesh mesh;
    private MeshCollider col;
    public static Ore oreScript;
    public static CameraMove cameraScript;
    /// <summary>
    /// Counts the render quads added in the current build; each quad adds four vertices, so
    /// squareCount * 4 is the index of the next quad's first vertex. colCount plays the same role
    /// for collider faces, and UpdateMesh resets both to 0.
    /// </summary>
    private int squareCount;

    /// <summary>
    /// Indexed [x, y] with y = 0 as the bottom row, because GenTerrain fills each column from low y
    /// up to the surface. The grid is static and shared by every static helper, so it stays null
    /// until GenTerrain runs, and GetLength calls on it before then would throw.
    /// </summary>
    public static byte[,] blocks;
    /// <summary>
    /// Several edits in one frame set this once, so they cause a single rebuild, which Update
    /// performs and then clears.
    /// </summary>
    public static bool update;
    /// <summary>
    /// BuildMesh appends to these lists and UpdateMesh empties them, so between those two calls
    /// they hold exactly one complete build.
    /// </summary>
    public List<Vector3> newVertices = new List<Vector3>();
    public List<int> newTriangles = new List<int>();
    public List<Vector2> newUV = new List<Vector2>();
    public List<Vector3> colVertices = new List<Vector3>();
    public List<int> colTriangles = new List<int>();

    /// <summary>
    /// One tile is an eighth of the atlas in each direction, so the texture vectors below are
    /// (column, row) in an 8 by 8 grid. For example, tOreCoal (2, 0) covers u 0.25 to 0.375 and v 0
    /// to 0.125.
    /// </summary>
    private float tUnit = 0.125f;
    private Vector2 tStone = new Vector2(0, 0);
    private Vector2 tDirt = new Vector2(0, 1);
    private Vector2 tGrass = new Vector2(0, 2);
    private Vector2 tOreCoal = new Vector2(2, 0);
    private Vector2 tOreTin = new Vector2(1, 0);
    private Vector2 tOreSilver = new Vector2(3, 0);
    private Vector2 tOreCopper = new Vector2(1, 1);
    private Vector2 tOreIron = new Vector2(2, 1);
    private Vector2 tOreGold = new Vector2(3, 1);
    private Vector2 tOreSapphire = new Vector2(1, 2);
    private Vector2 tOreEmerald = new Vector2(2, 2);
    private Vector2 tOreRuby = new Vector2(3, 2);
    private Vector2 tOreDiamond = new Vector2(1, 3);
    private Vector2 tBStone = new Vector2(4, 0);
    private Vector2 tBDirt = new Vector2(4, 1);
    private Vector2 tBGrass = new Vector2(4, 2);
    private Vector2 tBuildShop = new Vector2(3, 3);
    private Vector2 tBuildRef = new Vector2(0, 3);
    private Vector2 tBuildDrillA = new Vector2(2, 3);
    private Vector2 tBuildDrillB = new Vector2(3, 5);
    private Vector2 tStoneDrillPoleA = new Vector2(3, 4);
    private Vector2 tStoneDrillPoleB = new Vector2(2, 4);
    private Vector2 tDirtDrillPoleA = new Vector2(2, 5);
    private Vector2 tDirtDrillPoleB = new Vector2(1, 5);
    private Vector2 tStoneDrillHeadA = new Vector2(1, 4);
    private Vector2 tStoneDrillHeadB = new Vector2(2, 4);
    private Vector2 tDirtDrillHeadA = new Vector2(0, 5);
    private Vector2 tDirtDrillHeadB = new Vector2(0, 6);
    private Vector2 tAirDrillPoleA = new Vector2(0, 7);
    private Vector2 tAirDrillHeadA = new Vector2(1, 6);
    private Vector2 tStoneDrillHeadC = new Vector2(2, 6);
    private Vector2 tDirtDrillHeadC = new Vector2(3, 6);

    /// <summary>
    /// These are read only when GenTerrain allocates the grid and when GenCollider places the right
    /// edge wall; every other method uses the grid's own lengths.
    /// </summary>
    public static int worldHeight = 168;
    public static int worldWidth = 48;

    /// <summary>
    /// The countdown only runs while the game is running, so the first ore count comes ten running
    /// seconds in.
    /// </summary>
    public float timeTillWinCheck = 10;

    // Use this for initialization
    void Start()
    {
        // The component lookups come first so that the static oreScript and cameraScript exist
        // before any SetBlockAt call uses them.
        mesh = GetComponent<MeshFilter>().mesh;
        col = GetComponent<MeshCollider>();
        oreScript = GetComponent<Ore>();
        // This needs an object named exactly "Main Camera" that carries CameraMove; otherwise Find
        // returns null and the GetComponent call throws.
        cameraScript = GameObject.Find("Main Camera").GetComponent<CameraMove>();

        // The grid has to be filled before BuildMesh reads it.
        GenTerrain();

        BuildMesh();
        UpdateMesh();
    }

    // Update is called once per frame
    void Update()
    {
        // Both the win check and mesh rebuilds wait while GUIScript.isRunning is false, and any
        // edit made in the meantime stays pending in update.
        if (GUIScript.isRunning){
            timeTillWinCheck -= Time.deltaTime;
            if (timeTillWinCheck < 0){
                // Adding 10 instead of resetting to 10 keeps the overshoot: a timer at -0.02 makes
                // the next check due in 9.98 seconds.
                timeTillWinCheck += 10;
                int numRocks = 0;
                // The loops also visit the index one past each end; Block returns 1 for those
                // coordinates, so they are never counted as ore.
                for (int x = 0; x <= blocks.GetLength(0); x++){
                    for (int y = 0; y <= blocks.GetLength(1); y++){
                        // Ids 4 to 13 are the ores; stone, dirt, grass, background and building
                        // ids do not count.
                        if (Block(x,y) > 3 && Block(x,y) < 14)
                            numRocks++;
                    }
                }
                if (numRocks == 0){
                    GUIScript.hasWon = true;
                }
            }

            // update mesh
            if (update){
                BuildMesh();
                UpdateMesh();
                update = false;
            }
        }
    }

    /// <summary>
    /// Any coordinate outside the grid reads as 1 (stone). Because of this, neighbour checks at the
    /// map edge see solid rock: GenCollider adds no faces facing off the map, and IsSurrounded
    /// treats off-map sides as filled. For example, Block(-1, 5) returns 1.
    /// </summary>
    public static byte Block(int x, int y)
    {
        if (x <= -1 || x >= blocks.GetLength(0) || y <= -1 || y >= blocks.GetLength(1)){
            return 1;
        }
        return blocks[x, y];
    }
    /// <summary>
    /// Mathf.RoundToInt rounds each component, so (3.4, 7.6) reads cell (3, 8).
    /// </summary>
    public static byte Block (Vector2 pos){
		return Block(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y));
    }

    /// <summary>
    /// Adds one unit quad for cell (x, y) at z = 0, spanning x to x + 1 and y - 1 to y, so the
    /// cell's top edge lies at y. The triangle indices are offset by squareCount * 4 so they point
    /// at the four vertices just added; for example, the third quad (squareCount 2) uses vertices 8
    /// to 11.
    /// </summary>
    void GenSquare(int x, int y, Vector2 texture)
    {
        newVertices.Add(new Vector3(x, y, 0)); //vert 0
        newVertices.Add(new Vector3(x + 1, y, 0)); //vert 1
        newVertices.Add(new Vector3(x + 1, y - 1, 0)); //vert 2
        newVertices.Add(new Vector3(x, y - 1, 0)); //vert 3
        // The two triangles 0-1-3 and 1-2-3 share the diagonal 1-3 and together cover the quad.
        newTriangles.Add(squareCount * 4); //vert 0
        newTriangles.Add(squareCount * 4 + 1); //vert 1
        newTriangles.Add(squareCount * 4 + 3); //vert 3
        newTriangles.Add(squareCount * 4 + 1); //vert 1
        newTriangles.Add(squareCount * 4 + 2); //vert 2
        newTriangles.Add(squareCount * 4 + 3); //vert 3
        // The top-left vertex takes the tile's upper v (row * tUnit + tUnit), so the tile is not
        // flipped. For tDirt (0, 1), vertex 0 gets (0, 0.25) and vertex 2 gets (0.125, 0.125).
        newUV.Add(new Vector2(tUnit * texture.x, tUnit * texture.y + tUnit)); //vert 0
        newUV.Add(new Vector2(tUnit * texture.x + tUnit, tUnit * texture.y + tUnit)); //vert 1
        newUV.Add(new Vector2(tUnit * texture.x + tUnit, tUnit * texture.y)); //vert 2
        newUV.Add(new Vector2(tUnit * texture.x, tUnit * texture.y)); //vert 3
        squareCount++;
    }

    /// <summary>
    /// Builds collision quads that stand from z = 0 to z = -1 along cell edges. A solid cell gets a
    /// face only on each side whose neighbour is air or a background (id above 128), so buried
    /// blocks add nothing. A non-solid cell adds walls on the outer edge of the first and last
    /// columns, a floor just below row 0, and a floor under drill base ids 220 and 221.
    /// </summary>
    void GenCollider(int x, int y)
    {
        // IsSolid is false for air and for every id above 128, which covers the backgrounds and
        // all building and drill ids.
        if (IsSolid(x, y))
        {
            // calculating collider triangles
            // see if we are supposed to display a wall at a certain side
            if (Block(x, y + 1) == 0 || Block(x, y + 1) > 128)
            {
                //top wall/floor
                colVertices.Add(new Vector3(x, y, 0)); //vert 0
                colVertices.Add(new Vector3(x + 1, y, 0)); //vert 1
                colVertices.Add(new Vector3(x + 1, y, -1)); //vert 2
                colVertices.Add(new Vector3(x, y, -1)); //vert 3
                // ColliderTriangles indexes from the current colCount, so it must run before the
                // increment; incrementing first would point the triangles at a face that has not
                // been added yet.
                ColliderTriangles();
                colCount++;
            }   
            // This is the face along the cell's bottom edge at y - 1, the same edge where
            // GenSquare puts the quad's lower corners.
            if (Block(x, y - 1) == 0 || Block(x, y - 1) > 128)
            {
                //bot wall/ceil
                colVertices.Add(new Vector3(x, y - 1, -1)); //vert 1
                colVertices.Add(new Vector3(x + 1, y - 1, -1)); //vert 0
                colVertices.Add(new Vector3(x + 1, y - 1, 0)); //vert 3
                colVertices.Add(new Vector3(x, y - 1, 0)); //vert 2
                ColliderTriangles();
                colCount++;
            }
            if (Block(x - 1, y) == 0 || Block(x - 1, y) > 128)
            {
                //left wall
                colVertices.Add(new Vector3(x, y - 1, 0)); //vert 0
                colVertices.Add(new Vector3(x, y, 0)); //vert 1
                colVertices.Add(new Vector3(x, y, -1)); //vert 2
                colVertices.Add(new Vector3(x, y - 1, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
            if (Block(x + 1, y) == 0 || Block(x + 1, y) > 128)
            {
                //right wall
                colVertices.Add(new Vector3(x + 1, y, 0)); //vert 1
                colVertices.Add(new Vector3(x + 1, y - 1, 0)); //vert 0
                colVertices.Add(new Vector3(x + 1, y - 1, -1)); //vert 2
                colVertices.Add(new Vector3(x + 1, y, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
        }
        else
        {
            // make walls at ends of map to prevent falling off
            if (x == worldWidth - 1)
            {
                //right wall
                colVertices.Add(new Vector3(x + 1, y, 0)); //vert 1
                // Solid cells in the edge columns get no outer face because Block reports off-map
                // cells as stone, so only non-solid edge cells get these boundary walls.
                colVertices.Add(new Vector3(x + 1, y - 1, 0)); //vert 0
                colVertices.Add(new Vector3(x + 1, y - 1, -1)); //vert 2
                colVertices.Add(new Vector3(x + 1, y, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
            else if(x == 0)
            {
                //left wall
                colVertices.Add(new Vector3(x, y - 1, 0)); //vert 0
                colVertices.Add(new Vector3(x, y, 0)); //vert 1
                colVertices.Add(new Vector3(x, y, -1)); //vert 2
                colVertices.Add(new Vector3(x, y - 1, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
            if (y == 0)
            {
                //bottom wall
                colVertices.Add(new Vector3(x, y - 0.9f, 0)); //vert 0
                // This floor sits at y - 0.9, a tenth of a unit above the bottom edge (-1) of row
                // 0's quads, and only non-solid row 0 cells get it.
                colVertices.Add(new Vector3(x + 1, y - 0.9f, 0)); //vert 1
                colVertices.Add(new Vector3(x + 1, y - 0.9f, -1)); //vert 2
                colVertices.Add(new Vector3(x, y - 0.9f, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
            // Ids 220 and 221 are non-solid, so they get no side faces, only this floor along
            // their bottom edge at y - 1.
            if (Block(x, y) == 220 || Block(x, y) == 221){ //port platform
                colVertices.Add(new Vector3(x, y-1, 0)); //vert 1
                colVertices.Add(new Vector3(x + 1, y-1, 0)); //vert 0
                colVertices.Add(new Vector3(x + 1, y-1, -1)); //vert 2
                colVertices.Add(new Vector3(x, y-1, -1)); //vert 3
                ColliderTriangles();
                colCount++;
            }
        }
    }

    /// <summary>
    /// Adds the two triangles of the face whose four vertices were just appended, starting at index
    /// colCount * 4. colCount counts faces, not cells, because one cell can add up to four faces.
    /// </summary>
    void ColliderTriangles()
    {
        colTriangles.Add(colCount * 4); //vert 0
        colTriangles.Add(colCount * 4 + 1); //vert 1
        colTriangles.Add(colCount * 4 + 3); //vert 3
        colTriangles.Add(colCount * 4 + 1); //vert 1
        colTriangles.Add(colCount * 4 + 2); //vert 2
        colTriangles.Add(colCount * 4 + 3); //vert 3
    }

    /// <summary>
    /// Goes through the grid column by column. For each cell it adds collider faces first, then,
    /// for any non-zero id, a render quad whose atlas tile the switch picks. An id the switch does
    /// not list gets no quad, though GenCollider still runs for it. The lists are appended to and
    /// never cleared here, so UpdateMesh has to run before the next BuildMesh.
    /// </summary>
    void BuildMesh()
    {
        for (int x = 0; x < blocks.GetLength(0); x++)
        {
            for (int y = 0; y < blocks.GetLength(1); y++)
            {
                GenCollider(x, y);
                if (blocks[x, y] != 0)
                { // stop rendering air
                    // block loop begins

                    switch (blocks[x, y])
                    {
                        case (1):
                            GenSquare(x, y, tStone);
                            break;
                        case (2):
                            GenSquare(x, y, tDirt);
                            break;
                        case (3):
                            GenSquare(x, y, tGrass);
                            break;
                        case (4):
                            GenSquare(x, y, tOreCoal);
                            break;
                        case (5):
                            GenSquare(x, y, tOreIron);
                            break;
                        case (6):
                            GenSquare(x, y, tOreCopper);
                            break;
                        case (7):
                            GenSquare(x, y, tOreTin);
                            break;
                        case (8):
                            GenSquare(x, y, tOreSilver);
                            break;
                        case (9):
                            GenSquare(x, y, tOreGold);
                            break;
                        case (10):
                            GenSquare(x, y, tOreRuby);
                            break;
                        case (11):
                            GenSquare(x, y, tOreSapphire);
                            break;
                        case (12):
                            GenSquare(x, y, tOreEmerald);
                            break;
                        case (13):
                            GenSquare(x, y, tOreDiamond);
                            break;
                        case (129):
                            GenSquare(x, y, tBStone);
                            break;
                        case (130):
                            GenSquare(x, y, tBDirt);
                            break;
                        case (131):
                            GenSquare(x, y, tBGrass);
                            break;
                        // Ids 201 and above are buildings and drill parts. All of them are above
                        // 128, so they are drawn, but IsSolid treats them as passable.
                        case (201):
                            GenSquare(x, y, tBuildShop);
                            break;
                        case (202):
                            GenSquare(x, y, tBuildRef);
                            break;
                        case (220):
                            GenSquare(x, y, tBuildDrillA);
                            break;
                        case (221):
                            GenSquare(x, y, tBuildDrillB);
                            break;
                        case (222):
                            GenSquare(x, y, tStoneDrillPoleA);
                            break;
                        case (223):
                            GenSquare(x, y, tStoneDrillPoleB);
                            break;
                        case (224):
                            GenSquare(x, y, tDirtDrillPoleA);
                            break;
                        case (225):
                            GenSquare(x, y, tDirtDrillPoleB);
                            break;
                        case (226):
                            GenSquare(x, y, tStoneDrillHeadA);
                            break;
                        case (227):
                            GenSquare(x, y, tStoneDrillHeadB);
                            break;
                        case (228):
                            GenSquare(x, y, tDirtDrillHeadA);
                            break;
                        case (229):
                            GenSquare(x, y, tDirtDrillHeadB);
                            break;
                        case (230):
                            GenSquare(x, y, tAirDrillHeadA);
                            break;
                        case (231):
                            GenSquare(x, y, tAirDrillPoleA);
                            break;
                        case (232):
                            GenSquare(x, y, tStoneDrillHeadC);
                            break;
                        case (233):
                            GenSquare(x, y, tDirtDrillHeadC);
                            break;
                    }
                    // block loop ends
                }
            }
        }
    }

    /// <summary>
    /// Allocates a new grid and fills each column from the bottom up. Below a noisy height comes
    /// stone with ores, caves and background pockets; from that height up to a second noisy
    /// stoneHeight comes dirt, then one grass cell at stoneHeight, and air above it. Offsets drawn
    /// once per call shift the noise scales and ore thresholds, so each world differs while
    /// neighbouring columns stay continuous.
    /// </summary>
    void GenTerrain()
    {
        blocks = new byte[worldWidth, worldHeight];
        // The int overloads of Random.Range exclude their maximum, so rX is an integer from -8 to
        // 7 and rC3 to rC5 are each -1 or 0. rX2, rC and rC2 use the float overloads and can take
        // any value in their ranges.
        float rX = Random.Range(-8, 8);
        float rX2 = Random.Range(-1.0f, 1.0f);
        float rC = Random.Range(-0.3f, 0.3f);
        float rC2 = Random.Range(-0.3f, 0.3f);
        float rC3 = Random.Range(-1, 1);
        float rC4 = Random.Range(-1, 1);
        float rC5 = Random.Range(-1, 1);
        for (int x = 0; x < blocks.GetLength(0); x++)
        {
            // Three noise bands of different scale are added to a base of 125; for example,
            // samples of 9, 20 and 4 give a height of 158.
            int height = Noise(x, 0, 80f + rX, 15 + rX2, 1);
            height += Noise(x, 0, 50f - rX, 30 - rX2, 1);
            height += Noise(x, 0, 10f, 10, 1);
            height += 125;

            int stoneHeight = Noise(x, 0, 100f, 35f, 1);
            stoneHeight += Noise(x, 0, 50f, 30, 1);
            stoneHeight += 125;

            // Grass exists only when stoneHeight >= height. If stoneHeight is lower, every row
            // from height upward fails both the dirt and the grass tests and stays air.
            int grassHeight = stoneHeight + 1;

            for (int y = 0; y < blocks.GetLength(1); y++){
                // Each later test overwrites the earlier ones, so their order sets priority: the
                // ores in listed order with diamond last, then caves turn any cell into dirt, then
                // the island test adds 128 to stone or dirt (1 becomes 129, 2 becomes 130) and
                // turns an ore back into stone. Each ore samples the noise at a shifted position
                // so the veins do not coincide. Silver, gold, the three gems and diamond are
                // limited to rows below 120, 100, 75 and 50.
                if (y < height)
                {
                    //stone layer, caves and ores:
                    blocks[x, y] = 1;

                    // coal
                    if (Noise(x - 2, y, 8 + rC3, 15, 1) > 10.55f + rC)
                        blocks[x, y] = 4;
                    //iron
                    if (Noise(x + 2, y, 9 + rC4, 15, 1) > 11.25f + rC)
                        blocks[x, y] = 5;

                    //copper
                    if (Noise(x - 10, y, 5 + rC5, 15, 1) > 11.3f + rC)
                        blocks[x, y] = 6;

                    //tin
                    if (Noise(x + 10, y, 6 + rC3, 15, 1) > 11.35f + rC)
                        blocks[x, y] = 7;

                    //silver
                    if (y < 120 && Noise(x - 7, y, 7 + rC4, 15, 1) > 11.5f + rC)
                        blocks[x, y] = 8;

                    //gold
                    if (y < 100 && Noise(x + 16, y, 7.5f + rC5, 15, 1) > 11.5f + rC2)
                        blocks[x, y] = 9;

                    //ruby
                    if (y < 75 && Noise(x - 3, y + 4, 9.5f + rC3, 15, 1) > 11.75f + rC2)
                        blocks[x, y] = 10;

                    //sapphire
                    if (y < 75 && Noise(x + 9, y - 3, 7 + rC4, 15, 1) > 11.75f + rC2)
                        blocks[x, y] = 11;

                    //emerald
                    if (y < 75 && Noise(x - 10, y + 2, 5.5f + rC5, 15, 1) > 11.75f + rC2)
                        blocks[x, y] = 12;
                    //diamonds
                    if (y < 50 && Noise(x, y, 4, 16, 1) > 12f)
                        blocks[x, y] = 13;

                    //caves
                    if (Noise(x, y, 12, 14, 1) > 10)
                        blocks[x, y] = 2; //change to STONE (1) to remove caves
                    //floating islands
                    if (Noise(x, y * 2, 16, 14, 1) > 10)
                        if (blocks[x, y] == 2 || blocks[x, y] == 1)
                            blocks[x, y] += 128; //convert dirt or stone into back wall
                        else
                            blocks[x, y] = 1; //make island stone under ground
                }
                else if (y < stoneHeight)
                {
                    blocks[x, y] = 2;
                    //(dirt)
                }
                else if (y < grassHeight)
                { 
                    blocks[x, y] = 3;
                    //(grass layer)
                }
            }
        }
        //we need a height level to put a platform on
        short platformHeight = 167;
        // The last match wins, so platformHeight ends as the lowest y between 1 and 167 whose cell
        // in column 16 is air; if there is no such cell it stays 167.
        for (short yStart = 167; yStart >= 1; yStart--)
        {
            if (isAir(16, yStart))
            {
                platformHeight = yStart;
            }
        }
        // The base marker goes into column 15 at that row. SetBlockAt never overwrites id 201.
        blocks[15, platformHeight] = 201;
    }

    /// <summary>
    /// Samples Unity's Perlin noise at (x / scale, y / scale), multiplies by mag, raises the result
    /// to exp (1 at every call here, which changes nothing) and truncates to int. A larger scale
    /// makes the values change more slowly across cells. Because the result is an integer, coal's
    /// threshold of 10.55 + rC, which lies between 10.25 and 10.85, passes exactly where the sample
    /// reaches 11 or more.
    /// </summary>
    int Noise(int x, int y, float scale, float mag, float exp)
    {
        return (int)(Mathf.Pow((Mathf.PerlinNoise(x / scale, y / scale) * mag), exp));
    }

    void UpdateMesh()
    {
        // Clearing first keeps the mesh's old triangles from referring past the end of a shorter
        // new vertex array while the arrays are being assigned.
        mesh.Clear();

        mesh.vertices = newVertices.ToArray();
        mesh.triangles = newTriangles.ToArray();
        mesh.uv = newUV.ToArray();
        mesh.Optimize();
        mesh.RecalculateNormals();


        // Resetting squareCount and emptying the lists lets the next BuildMesh start its indices
        // from 0 again.
        squareCount = 0;
        newVertices.Clear();
        newTriangles.Clear();
        newUV.Clear();

        // A new Mesh is built each time and assigned to sharedMesh, so the MeshCollider takes its
        // shape from the new faces.
        Mesh newCol = new Mesh();

        newCol.vertices = colVertices.ToArray();
        newCol.triangles = colTriangles.ToArray();

        col.sharedMesh = newCol;

        colVertices.Clear();
        colTriangles.Clear();
        colCount = 0;
    }

    /// <summary>
    /// Rounds the position and ignores cells off the grid. If the old cell holds ore (4 to 13), it
    /// credits one unit to oreScript under id minus 2 (coal 4 gives 2, diamond 13 gives 11),
    /// whatever the new id is. A cell holding 201 never changes. Placing 220 also rewrites the cell
    /// below: dirt, grass or their backgrounds become 228, any other id above 3 becomes 226, and
    /// air or stone stay as they are. The rebuild flag and the sound follow only when a write
    /// happens.
    /// </summary>
    public static void SetBlockAt(Vector2 pos, byte block)
    {
        int x = Mathf.RoundToInt(pos.x);
        int y = Mathf.RoundToInt(pos.y);
        if (x <= -1 || x >= blocks.GetLength(0) || y <= -1 || y >= blocks.GetLength(1)){
            return;
        }
        if (Block(x, y) > 3 && Block(x, y) < 14) //it is an ore
            oreScript.addOre((byte)(Block(x,y)-2), 1);
        if (Block(x, y) != 201) { //cannot destroy special marked blocks (now only players base station)

            blocks[x, y] = block;

            //drill base has no background
            if (block == 220){
                if (Block(x, y-1) == 2 || Block(x, y-1) == 3 || Block(x, y-1) == 130 || Block(x, y-1) == 131) //if dirt or grass
                    blocks[x, y-1] = 228;
                else if (Block(x, y-1) > 3)
                    blocks[x, y-1] = 226;
            }

            update = true;
            cameraScript.playSound(Sounds.mine_hit);
        }
    }
    /// <summary>
    /// Works like the Vector2 overload but takes whole coordinates without rounding. The y &gt; 0
    /// guard matters: at row 0, Block(x, -1) returns 1 and would reach the last branch, and writing
    /// blocks[x, -1] would throw.
    /// </summary>
    public static void SetBlockAt(int x, int y, byte block)
    {
        if (x <= -1 || x >= blocks.GetLength(0) || y <= -1 || y >= blocks.GetLength(1)){
            return;
        }
        if (Block(x, y) > 3 && Block(x, y) < 14) //it is an ore
            oreScript.addOre((byte)(Block(x,y)-2), 1);
        if (Block(x, y) != 201) { //cannot destroy special marked blocks (now only players base station)
            blocks[x, y] = block;

            //base has no background
            if (block == 220){
                // Unlike the Vector2 overload, air below becomes 230, and anything else on the map
                // that is not dirt or grass becomes 226.
                if (Block(x, y-1) == 2 || Block(x, y-1) == 3 || Block(x, y-1) == 130 || Block(x, y-1) == 131) //if dirt or grass
                    blocks[x, y-1] = 228;
                else if (Block(x, y-1) == 0)
                    blocks[x, y-1] = 230;
                else if (y > 0)
                    blocks[x, y-1] = 226;
            }
            update = true;
            cameraScript.playSound(Sounds.mine_hit);
        }
    }

    /// <summary>
    /// Returns true only when all four orthogonal neighbours are solid, and returns false at the
    /// first open side; off-map neighbours count as solid through Block. The cell itself is not
    /// checked.
    /// </summary>
    public static bool IsSurrounded(Vector2 pos) {
		int x = Mathf.RoundToInt(pos.x);
		int y = Mathf.RoundToInt(pos.y);
		if (!IsSolid(x + 1, y)) {
			return false;
		}
		if (!IsSolid(x - 1, y)) {
			return false;
		}
		if (!IsSolid(x, y + 1)) {
			return false;
		}
		if (!IsSolid(x, y - 1)) {
			return false;
		}
		return true;
	}

    /// <summary>
    /// Same four checks as the Vector2 overload, without rounding.
    /// </summary>
    public static bool IsSurrounded(int x, int y) {
		if (!IsSolid(x + 1, y)) {
			return false;
		}
		if (!IsSolid(x - 1, y)) {
			return false;
		}
		if (!IsSolid(x, y + 1)) {
			return false;
		}
		if (!IsSolid(x, y - 1)) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Solid means an id from 1 to 128, so air, backgrounds, buildings and drill parts are all
	/// passable.
	/// </summary>
	public static bool IsSolid(Vector2 pos) {
		int x = Mathf.RoundToInt(pos.x);
		int y = Mathf.RoundToInt(pos.y);
		if (Block(x, y) == 0) {
			return false;
		}
		if (Block(x, y) > 128) {
			return false;
		}
		return true;
	}

    /// <summary>
    /// GenCollider passes ints here, which convert to float and round back to the same values.
    /// </summary>
    public static bool IsSolid(float x, float y)
    {
        int _x = Mathf.RoundToInt(x);
        int _y = Mathf.RoundToInt(y);
        if (Block(_x, _y) == 0)
        {
            return false;
        }
        if (Block(_x, _y) > 128)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only id 0 counts as air, so a background cell is not air here even though IsSolid reports it
    /// as passable.
    /// </summary>
    public static bool isAir(short x, short y){
        if (Block(x, y) == 0)
        {
            return true;
        }
        return false;
    }
}

/// <summary>
/// A plain data holder with a name and two speed values.
/// </summary>
public class worker {
    public string name;
    public float workSpeed;
    public float walkSpeed;

    public worker(string name, float workSpeed, float walkSpeed){
        this.name = name;
        this.workSpeed = workSpeed;
        this.walkSpeed = walkSpeed;
    }

    /// <summary>
    /// Weights work speed at 100 and walk speed at 50 before MyUtil.RoundTo is applied with 2; for
    /// example, workSpeed 1.5 and walkSpeed 2 give 150 + 100 = 250.
    /// </summary>
    public float getPrice()
    {
        return MyUtil.RoundTo((workSpeed*100)+(walkSpeed*50),2);
    }
}
