/*
 * Destroys and scores game objects on contact, choosing what to do from this object's tag or name
 * and the other object's tag. Spawner adds this component to balloon pairs and sets
 * distroyerTagName, effect and distanceJoint on it. Scoring adds 1 times Boxing.The_X_Score to
 * WinOrLose.distroedItemStatic, and most removals also clear Pange_behav.SpringConected and spawn
 * the effect prefab. Power-up objects, matched by their clone names, change shared statics or load
 * prefabs from Resources when a Player-tagged object hits them. Start sets health from gravity,
 * and Update removes Shapes whose health is not above zero.
 */
using UnityEngine;

public class enimy_distroy : MonoBehaviour
{
    /// <summary>
    /// Holds the last prefab loaded by the noise or power-up branches; nothing here reads it.
    /// </summary>
    public GameObject score;
    /// <summary>
    /// Tag of the object whose contact sets off most branches; Spawner sets it to Player for shapes
    /// and UpBorder for balloons.
    /// </summary>
    public string distroyerTagName = "Shape";
    /// <summary>
    /// The trigger handler's last check acts only when this object's own name equals this value.
    /// </summary>
    public string Distroyername = "bomb";
    public DistanceJoint2D distanceJoint;
    public GameObject effect;
    /// <summary>
    /// Overwritten in Start whenever a Rigidbody2D is present.
    /// </summary>
    public int health = 100;

    public bool DistroyTheObject;
    public bool DestroyAnyWay;
    public bool addPoint;
    // Use this for initialization
    void Awake () {

    

    }
	void Start () {
       


        // Health is gravityScale times 100, cast after scaling, so 0.9 gives 90 and 1.5 gives 150.
        if (transform.GetComponent<Rigidbody2D>() != null)
        { health = (int)(transform.GetComponent<Rigidbody2D>().gravityScale * 100); }

    }
	
	// Update is called once per frame
	void Update () {

        // Shapes with zero health, those whose gravityScale is 0 or less, are removed on their
        // first frame and scored once, with no multiplier.
        if (health <= 0 && transform.tag == "Shape")
        {
            // Destroy is deferred to the end of the frame, so the score and effect below still
            // run; the object is gone before its next Update, so it is scored once.
            Destroy(this.gameObject);
            WinOrLose.distroedItemStatic +=1;

            if (effect != null)
                Instantiate(effect, this.transform.position, this.transform.rotation);

        }


    }

    void OnCollisionEnter2D(Collision2D shape)
    {


        // A Player-tagged carrier removes what it hits but stays itself.
        if (transform.tag == "Player" && shape.transform.tag == distroyerTagName)
        {


            Destroy(shape.transform.gameObject);

            if (effect != null)
                Instantiate(effect, this.transform.position, this.transform.rotation);
        }


        // Several of the branches below can fire for the same contact; a Shape is scored by its own
        // branch below, so it is not scored here too.
        if (DistroyTheObject && shape.transform.tag == distroyerTagName)
        {
            
            Destroy(this.gameObject);
            Pange_behav.SpringConected = false;

            if (addPoint && transform.tag != "Shape")
            {
                // Example: if The_X_Score is 3, each kill adds 3.
                WinOrLose.distroedItemStatic += 1 * Boxing.The_X_Score;
            }


            if (effect != null)
                Instantiate(effect, this.transform.position, this.transform.rotation);
        }



        // For Spawner shapes the destroyer tag is Player, so both the shape and the Player-tagged
        // object are removed.
        if (transform.tag == "Shape" && shape.transform.tag == distroyerTagName)
        { Destroy(this.gameObject);
            Destroy(shape.transform.gameObject);
            Pange_behav.SpringConected = false;
            WinOrLose.distroedItemStatic += 1 * Boxing.The_X_Score;
            if (effect != null)
                Instantiate(effect, this.transform.position, this.transform.rotation);
        }


        // DestroyAnyWay decides whether the hitting object is removed too.
        if (transform.tag == "enimy" && shape.transform.tag == distroyerTagName)
        { Destroy(this.gameObject); if(this.DestroyAnyWay) Destroy(shape.transform.gameObject);
            Pange_behav.SpringConected = false; if (effect != null)
                Instantiate(effect, this.transform.position, this.transform.rotation);
        }


        if (transform.tag == "Planet")
        {


            
            // Ground contact removes and scores a Planet without a loss.
            if (shape.transform.tag == "Ground")
            {
                Destroy(this.gameObject);
                Pange_behav.SpringConected = false;
                WinOrLose.distroedItemStatic += 1 * Boxing.The_X_Score;

                if (effect != null)
                    Instantiate(effect, this.transform.position, this.transform.rotation);
            }

                if (shape.transform.tag == distroyerTagName)
            { Destroy(this.gameObject);
              
                Destroy(shape.transform.gameObject);
               
                Pange_behav.SpringConected = false;
                // A Planet hit by its destroyer ends the game as lost, yet the hit still adds to
                // the score.
                WinOrLose.ForceLose = true;

                WinOrLose.distroedItemStatic += 1 * Boxing.The_X_Score;

                if (effect != null)
                    Instantiate(effect, this.transform.position, this.transform.rotation);
            }
               


        }
        
        if (transform.tag == "Balloons")
           {
            
            // A balloon with no joint reference gets a fixed upward pull of 0.9 on any contact.
            if (distanceJoint == null)
            { transform.GetComponent<Rigidbody2D>().gravityScale = -0.9f; }

            if (DestroyAnyWay && (shape.transform.tag == distroyerTagName))
                 Destroy(this.gameObject);

            // Without DestroyAnyWay the balloon is only removed once its shape has dropped off
            // or it has no joint.
            if (!DestroyAnyWay)
                if (shape.transform.tag == distroyerTagName)
                    if (distanceJoint == null || distanceJoint.connectedBody == null)
                        Destroy(this.gameObject);

           

        }

        if (transform.tag == "noise")
        {if (shape.transform.tag == "Player" || shape.transform.tag =="Ground")
            {
                Instantiate(effect, this.transform.position, this.transform.rotation);

                // Spawns the Noise prefab; only a Player-tagged partner is removed with it, while
                // Ground contact removes just this object.
                score = Instantiate(Resources.Load("Noise")) as GameObject;

                 if (shape.transform.tag == "Player")
                Destroy(shape.transform.gameObject);

                Destroy(this.transform.gameObject);
            }

        }





        #region extrition_
        // The power-up branches match the "(Clone)" suffix Unity gives instantiated copies, so
        // scene objects with the bare name never take them.
        if (transform.name == "BoxPower(Clone)")
        {
            if (shape.transform.tag == "Player")
            {
                Destroy(shape.transform.gameObject);

                Instantiate(effect, this.transform.position, this.transform.rotation);
                // The boxing prefab appears at this object's position with its local rotation, and
                // its added KillWater gets a LifeTime of 20.
                GameObject _boxing = Instantiate(Resources.Load("boxing"), new Vector3(this.transform.position.x, this.transform.position.y , this.transform.position.z), this.transform.localRotation) as GameObject;
                _boxing.AddComponent<KillWater>().LifeTime = 20f;
                Destroy(this.transform.gameObject);


            }

            // Each power-up that reaches Ground disappears with its effect and gives nothing.
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);
                Destroy(this.transform.gameObject);

            }

        }

        if (transform.name == "PowerBoom(Clone)")
        {
            if (shape.transform.tag == "Player")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);
             
                // PowerBoom and PowerBom differ only in the value they hand to CreatMiniCatapult:
                // 1 here, 2 below.
                CreatMiniCatapult.BodyToMakeTybe = 1;
                Destroy(this.transform.gameObject);
                Destroy(shape.transform.gameObject);

            }
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                Destroy(this.transform.gameObject);

            }
        }

        if (transform.name == "PowerBom(Clone)")
        {
            if (shape.transform.tag == "Player")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                CreatMiniCatapult.BodyToMakeTybe = 2;
                Destroy(this.transform.gameObject);
                Destroy(shape.transform.gameObject);

            }
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                Destroy(this.transform.gameObject);

            }
        }

        if (transform.name == "BallonB(Clone)")
        {
            if (shape.transform.tag == "Player")
            {
                Instantiate(effect, this.transform.position, this.transform.rotation);
                // Same pattern as the other power-ups, loading BallonsPowerUp as its reward.
                score = Instantiate(Resources.Load("BallonsPowerUp")) as GameObject;
                Destroy(this.transform.gameObject);
                Destroy(shape.transform.gameObject);

            }
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                Destroy(this.transform.gameObject);

            }
        }

        if (transform.name == "Planetp(Clone)")
        {
            if (shape.transform.tag == "Player")
            {
                Instantiate(effect, this.transform.position, this.transform.rotation);
                score = Instantiate(Resources.Load("PlanetPower")) as GameObject;
                Destroy(this.transform.gameObject);
                Destroy(shape.transform.gameObject);

            }
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                Destroy(this.transform.gameObject);

            }
        }

        if (transform.name == "xscore(Clone)")
        {
            if (shape.transform.tag == "Player")
            {
                Instantiate(effect, this.transform.position, this.transform.rotation);
               
                // Adds 2 to the shared multiplier, so every later score in this class grows by 2
                // per kill.
                Boxing.The_X_Score += 2;
                Destroy(this.transform.gameObject);
                Destroy(shape.transform.gameObject);

            }
            if (shape.transform.tag == "Ground")
            {

                Instantiate(effect, this.transform.position, this.transform.rotation);

                Destroy(this.transform.gameObject);

            }
        }

        #endregion


        if (transform.name == "farmer_0")
        {
            
                // Any contact at relative speed 4 or more loses; a Shape contact loses from speed
                // 1, so a Shape at 2.5 loses while other objects at 2.5 do not.
                if (shape.relativeVelocity.magnitude >= 4)
                    WinOrLose.ForceLose = true;
    
            
            if (shape.transform.tag == "Shape")
            {if (shape.relativeVelocity.magnitude >= 1)
                    WinOrLose.ForceLose = true;
            }
        }

    }


    private void OnTriggerEnter2D(Collider2D shape)
    {
       
                    // if the gameObject is Want to be Distroed.
                    if (transform.tag == "enimy" && shape.transform.tag == distroyerTagName && DestroyAnyWay && shape.transform.GetComponent<Pange_behav>() != null)
                    { Destroy(shape.transform.gameObject);
                        Pange_behav.SpringConected = false;
                        if (effect != null)
                            Instantiate(effect, this.transform.position, this.transform.rotation); }

        // With the default name bomb, an object named bomb removes every trigger partner that has
        // the destroyer tag.
        if (transform.name == Distroyername && shape.transform.tag == distroyerTagName)
                    { Destroy(shape.transform.gameObject); }
                

    }


}
