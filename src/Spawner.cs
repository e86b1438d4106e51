/*
 * Spawns prefabs on a timer at this object's position, either plain objects or balloon-and-shape
 * pairs joined by a distance joint. Update counts TimeBtweenSpawn down each frame. When it reaches
 * zero, Update resets it and, unless WinOrLose.WinLose is set, calls SpawnObjects or SpawnBalloons
 * according to spawnKind. Each spawn method picks a prefab index either at random or in a wrapping
 * order, and can attach enimy_distroy so that the shape scores when a Player-tagged object hits
 * it. With fastOverTime the base interval shrinks on every expiry down to min_timeBetweenSpawen,
 * and the spawn count is published through the static SpawnedItemStatic.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject[] objects;
    public GameObject[] balloons;
    public Transform ParentTransform;
    public GameObject effect;
    public WhatToSpawn spawnKind;
    /// <summary>
    /// Base interval that the countdown is reset to; it is captured from TimeBtweenSpawn in Start
    /// and lowered by fastOverTime.
    /// </summary>
    private float OrginalSpawnTime;
    /// <summary>
    /// Count of object spawns, used as the order-mode index; for balloon spawners Update overwrites
    /// it every frame with WinOrLose.distroedItemStatic.
    /// </summary>
    private int SpawnedItem;
    /// <summary>
    /// Balloon pairs counted against max_itemTo_Spawn; it starts at 0 and only grows, so it is
    /// never negative.
    /// </summary>
    private int currentSpawnedItem;
    /// <summary>
    /// Shared by every Spawner instance, so when several exist, the one whose Update runs last in a
    /// frame decides the value.
    /// </summary>
    public static int SpawnedItemStatic;
    public Transform parent;


    /// <summary>
    /// Live countdown in seconds; Update subtracts deltaTime after its check, so the first spawn
    /// comes only after this many seconds.
    /// </summary>
    public float TimeBtweenSpawn = 5; // the timeeBetween Spawn 

    /// <summary>
    /// Only balloon spawns raise currentSpawnedItem, so for object spawners this cap never stops
    /// spawning.
    /// </summary>
    public int max_itemTo_Spawn = 5; // maximum items to spawn, if less than 0 unlimited


    public float GravityDiffrance = 0.05f; // spawn balloons only
    public string ScriptNameToAdd = "none";

    public bool fastOverTime;
    public bool GravityToo;

    public SpawnType SpawnMode = SpawnType.random;
    /// <summary>
    /// The index that SpawnBalloons' order mode steps through; the local in SpawnObjects hides it.
    /// </summary>
    private int orderSpawner = -1;

    public float min_timeBetweenSpawen = 1;
    /// <summary>
    /// Seconds taken off OrginalSpawnTime on each timer expiry while fastOverTime is on; with 5,
    /// 0.01 and a minimum of 1, the interval reaches 1 after 400 expiries.
    /// </summary>
    public float KillTimeOverTime = 0.01f; // time skip

    // Use this for initialization
   void Start()
    {
        SpawnedItem = 0;
        currentSpawnedItem = 0;
        // Must run before the first Update, which resets the countdown to this saved value.
        OrginalSpawnTime = TimeBtweenSpawn;

    }

       void Update()
    {

        if (TimeBtweenSpawn <= 0)
        {
            TimeBtweenSpawn = OrginalSpawnTime;



            // Capped path; since currentSpawnedItem is never below zero, a negative cap never
            // passes here, so this block and the unlimited one below are exclusive.
            if (!WinOrLose.WinLose && max_itemTo_Spawn > currentSpawnedItem)

            {
                if (spawnKind == WhatToSpawn.Objects)
                {
                    SpawnObjects();

                }
                if (spawnKind == WhatToSpawn.Balloons)
                {
                    SpawnBalloons();
                }
            }


            // Unlimited path for a negative max_itemTo_Spawn; it ignores currentSpawnedItem
            // entirely.
            if (max_itemTo_Spawn < 0 && (!WinOrLose.WinLose))
            {
                if (spawnKind == WhatToSpawn.Objects)
                {
                    SpawnObjects();

                }
                if (spawnKind == WhatToSpawn.Balloons)
                {
                    SpawnBalloons();
                }
            }





            // Shortening happens after the reset above, so the new interval applies from the next
            // cycle on.
            if (fastOverTime)
            {
                if (OrginalSpawnTime > min_timeBetweenSpawen) { OrginalSpawnTime -= KillTimeOverTime; }
                // Clamp so that a step which overshoots, such as 1.005 minus 0.01, lands exactly
                // on the minimum.
                if (OrginalSpawnTime < min_timeBetweenSpawen) { OrginalSpawnTime = min_timeBetweenSpawen; }
                // Each expiry adds 0.005, which weakens the upward pull of later balloons through
                // the gravity formula in SpawnBalloons.
                if (GravityToo) { GravityDiffrance += 0.005f; }

            }
        }



        // For balloon spawners the published count is the shared destroyed-item total rather than
        // a spawn count.
        if (spawnKind == WhatToSpawn.Balloons) { SpawnedItem = WinOrLose.distroedItemStatic; }

        SpawnedItemStatic = SpawnedItem;
        TimeBtweenSpawn -= Time.deltaTime;
    }




    public enum SpawnType
    {
        order = 0,
        random = 1,
        colloction = 2,
    }

    public enum WhatToSpawn
    {
        Objects = 0,
        Balloons = 1,
    }


    void SpawnObjects()
    {

        // Drawn even in order mode, where it goes unused.
        int randomShapeEnterye = Random.Range(0, objects.Length);

        int orderSpawner = 0;
        if (SpawnMode == SpawnType.random)
        {

            GameObject spawnedObject = Instantiate(objects[randomShapeEnterye]);
          spawnedObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            spawnedObject.transform.parent = ParentTransform;
            SpawnedItem++;
        }


        if (SpawnMode == SpawnType.order)
        {
            // In order mode, indexes follow the spawn count and wrap around at the array end.
            if (SpawnedItem < objects.Length)
            {
                orderSpawner = SpawnedItem;
            }
            else if (SpawnedItem >= objects.Length)
            {
                // Example: with 3 prefabs, SpawnedItem 4 gives index 1, so the sequence runs 0, 1,
                // 2, 0, 1.
                orderSpawner = SpawnedItem % objects.Length;
            }
            GameObject spawnedObject = Instantiate(objects[orderSpawner]);
            spawnedObject.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            spawnedObject.transform.parent = ParentTransform;
            SpawnedItem++;
        }


        // Resets the countdown again, to the same value Update set just before the call.
        TimeBtweenSpawn = OrginalSpawnTime;


    }
    
    
   void SpawnBalloons()
    {

        // The shape is drawn from objects, while the balloon prefab is drawn separately from
        // balloons below.
        int randomShapeEnterye = Random.Range(0, objects.Length);

        if (SpawnMode == SpawnType.random)
        {


            GameObject _ball = Instantiate(balloons[Random.Range(0,balloons.Length)]);
            _ball.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            _ball.AddComponent<Istriggerend>();
           // The joint lives on the balloon; its anchor sits 5.29 units below the balloon's pivot
           // in local space and holds the shape 0.2 units away.
           DistanceJoint2D ball_connector = _ball.AddComponent<DistanceJoint2D>();
            ball_connector.distance = 0.2f;
            ball_connector.anchor = new Vector2(0f, -5.29f);

            GameObject balloonShape = Instantiate(objects[randomShapeEnterye]);
            balloonShape.AddComponent<Istriggerend>();
            ball_connector.connectedBody = balloonShape.GetComponent<Rigidbody2D>();
            // Balloon gravity is the negated shape gravity less GravityDiffrance: a shape scale of
            // 1 with 0.05 gives -0.95, so the balloon is pulled upward, and the pull weakens as
            // GravityToo raises GravityDiffrance.
            _ball.GetComponent<Rigidbody2D>().gravityScale = (balloonShape.GetComponent<Rigidbody2D>().gravityScale - GravityDiffrance) * -1;
            balloonShape.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            balloonShape.transform.parent = ParentTransform;


            // Only whether the string equals "none" matters; whatever else it holds, enimy_distroy
            // is the component added.
            if (ScriptNameToAdd != "none")
            {
                enimy_distroy shapeEnemy = balloonShape.AddComponent<enimy_distroy>();
                shapeEnemy.distroyerTagName = "Player";


                shapeEnemy.effect = effect;
                enimy_distroy ballEnemy = _ball.AddComponent<enimy_distroy>();
                // Passing the joint lets the balloon's collision handler tell whether its shape is
                // still attached.
                ballEnemy.distanceJoint = ball_connector;

                ballEnemy.distroyerTagName = "UpBorder";




            }



            // A death-tagged shape loses its balloon at once and falls alone.
            if (balloonShape.transform.tag == "death")
            {
                Destroy(_ball);
            }

            // Noise and death shapes do not count toward max_itemTo_Spawn.
            if (balloonShape.transform.tag != "noise" && balloonShape.transform.tag != "death")
            {
                currentSpawnedItem++;
            }
            }

        if (SpawnMode == SpawnType.order)
        {
            // The field starts at -1, so the first pair uses objects[0]; with 3 prefabs the
            // sequence is 0, 1, 2, 0.
            if (orderSpawner < objects.Length - 1)
            {
                orderSpawner++;
            }
            else if (orderSpawner >= objects.Length - 1)
            {
                orderSpawner = 0;
            }

            GameObject _ball = Instantiate(balloons[Random.Range(0, balloons.Length)]);
            _ball.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

            _ball.AddComponent<Istriggerend>();
            DistanceJoint2D ball_connector = _ball.AddComponent<DistanceJoint2D>();
            ball_connector.distance = 0.2f;
            ball_connector.anchor  = new Vector2(0f, -5.29f);

            GameObject balloonShape = Instantiate(objects[orderSpawner]);
            balloonShape.AddComponent<Istriggerend>();

            ball_connector.connectedBody = balloonShape.GetComponent<Rigidbody2D>();
            _ball.GetComponent<Rigidbody2D>().gravityScale = (balloonShape.GetComponent<Rigidbody2D>().gravityScale - GravityDiffrance) * -1;
            balloonShape.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            balloonShape.transform.parent = ParentTransform;



            if (ScriptNameToAdd != "none")
            {


                enimy_distroy shapeEnemy = balloonShape.AddComponent<enimy_distroy>();
                shapeEnemy.distroyerTagName = "Player";
                shapeEnemy.effect = effect;
                enimy_distroy ballEnemy = _ball.AddComponent<enimy_distroy>();

                ballEnemy.distanceJoint = ball_connector;
                ballEnemy.distroyerTagName = "UpBorder";




            }

            // Unlike random mode, this counts every pair and keeps the balloon whatever the
            // shape's tag.
            currentSpawnedItem++;

        }
        TimeBtweenSpawn = OrginalSpawnTime;


    }
}
