using UnityEngine;

/// <summary>
/// Makes the catapult's shots one after the other: whenever no shot is in play and shots remain, the
/// next one of BodyToMakeTybe is made here, held by a SpringJoint2D.
/// </summary>
public class CreatMiniCatapult : MonoBehaviour {
	public GameObject[] Bodys;
	public int Shoots = 5;
	public static int SHootsRemaind;
	public static int BodyToMakeTybe;
	GameObject shot;

	void Start () {
		SHootsRemaind = Shoots;
		BodyToMakeTybe = 0;
		Pange_behav.SpringConected = false;
	}

	void Update () {
		// A shot is out of play once a hit clears SpringConected or the shot is destroyed.
		if ((!Pange_behav.SpringConected || shot == null) && SHootsRemaind > 0) {
			shot = Instantiate(Bodys[BodyToMakeTybe], transform.position, transform.rotation) as GameObject;
			shot.AddComponent<SpringJoint2D>().connectedBody = rigidbody2D;
			Pange_behav.SpringConected = true;
			SHootsRemaind--;
			BodyToMakeTybe = 0;
		}
	}
}
