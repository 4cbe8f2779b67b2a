/*
 * Drives the ship from input and moves and turns the camera, GUI and Items objects with it so they
 * stay aligned, collects ore on contact and draws the ore counts on screen. Stats and cargo are
 * static, so all Player instances share one set and other scripts can read them without a
 * reference. Update pushes four rigidbodies forward and calls RotateAround, while trigger contacts
 * raise the counters that OnGUI prints every frame.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	//Base Stats
	public static int Hull = 1;
	public static int Health = 120;
	public static int Shield = 2;
	public static int Speed = 1;
	public static int Attack = 1;
	public static int Mobility = 3;
	public static int Cargo = 7;
	public static int FireRate = 1;

	//Game Variables
	public GameObject CameraObject;
	public GameObject GUI;
	public GameObject Items;

	public Rigidbody2D TempRB;
	public Rigidbody2D GUIRB;
	public Rigidbody2D ItemsRB;
	public Rigidbody2D CameraRB;

	public GUIStyle fontStyle;

	//Cargo Variables
	public static int Copper;
	public static int Silver;
	public static int Gold;
	public static int Diamond;

	public static int Uranium;
	public static int Silicon;
	public static int Crystal;
	public static int Magnesium;
	public static int Fluorite;

	public virtual void Start()
	{

		 Component MainCamera = CameraObject.GetComponent("mainCamera");

	}
	
	public virtual void Update () {



		//Move forward when vertical axis is active
		if (Input.GetAxis("Vertical") == 1)
		{

			// Thrust applies only when the vertical axis reads exactly 1. The same force goes to
			// all four bodies so they keep their relative positions; with Speed 1 at 60 frames per
			// second each push is 50 × 1/60, about 0.83.
			TempRB.AddForce(transform.up * 50*Speed * Input.GetAxis("Vertical") * Time.deltaTime);
			GUIRB.AddForce(transform.up * 50*Speed * Input.GetAxis("Vertical") * Time.deltaTime);
			CameraRB.AddForce(transform.up * 50*Speed * Input.GetAxis("Vertical") * Time.deltaTime);
			ItemsRB.AddForce(transform.up * 50*Speed * Input.GetAxis("Vertical") * Time.deltaTime);
			
			//Rotation
			//Rotate object around its center, right axis is up/down/left/right orbit
			if (Input.GetAxis("Horizontal") != 0)
				RotateAround();
		}
		else 
		RotateAround();

	
	}



	/// <summary>
	/// Pivots the ship and the three linked objects on the ship's position about the z axis. With
	/// Mobility 3 that is 150 degrees per second at full input, and the minus sign turns positive
	/// horizontal input into a negative angle. The else branch in Update calls this without
	/// checking the axis; a zero axis gives a zero angle, so nothing turns.
	/// </summary>
	public virtual void RotateAround()
	{
		//Rotate the object values can be negative

		transform.RotateAround(transform.position, Vector3.forward, (50*Mobility)*-Input.GetAxis("Horizontal") * Time.deltaTime);
		CameraObject.transform.RotateAround(transform.position, Vector3.forward, (50*Mobility)*-Input.GetAxis("Horizontal") * Time.deltaTime);
		GUI.transform.RotateAround(transform.position, Vector3.forward, (50*Mobility)*-Input.GetAxis("Horizontal") * Time.deltaTime);
		Items.transform.RotateAround(transform.position, Vector3.forward, (50*Mobility)*-Input.GetAxis("Horizontal") * Time.deltaTime);
		


		

	}

    public virtual void OnTriggerEnter2D(Collider2D temp)
	{

		if (temp.gameObject.tag == "Ore")
		{
			// Unity names spawned copies after their prefab with "(Clone)" appended, so only
			// instantiated ore matches; ore with any other name stays in place and is not counted.
			if (temp.gameObject.name == "copperOre(Clone)")
			{
				Copper= Copper+1;
				Destroy(temp.gameObject);
			}
			if (temp.gameObject.name == "silverOre(Clone)")
			{
				Silver= Silver+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "goldOre(Clone)")
			{
				Gold= Gold+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "diamondOre(Clone)")
			{
				Diamond= Diamond + 1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "uraniumOre(Clone)")
			{
				Uranium= Uranium+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "siliconOre(Clone)")
			{
				Silicon= Silicon+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "crystalOre(Clone)")
			{
				Crystal= Crystal+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "magnesiumOre(Clone)")
			{
				Magnesium= Magnesium+1;
				Destroy(temp.gameObject);

			}
			if (temp.gameObject.name == "fluoriteOre(Clone)")
			{
				Fluorite= Fluorite+1;
				Destroy(temp.gameObject);

			}
		}
	}

	public virtual void OnGUI()
	{


		ResourceUpdateHelper(Copper, 468, 534, 534);
		ResourceUpdateHelper(Silver, 468, 547, 547);
		ResourceUpdateHelper(Gold, 468, 560, 560);
		ResourceUpdateHelper(Diamond, 468, 573, 573);

		ResourceUpdateHelper(Uranium, 560, 521, 521);
		ResourceUpdateHelper(Silicon, 560, 534, 534);
		ResourceUpdateHelper(Crystal, 560, 547, 534);
		ResourceUpdateHelper(Magnesium, 560, 560, 560);
		ResourceUpdateHelper(Fluorite, 560, 573, 573);


	}

	private void ResourceUpdateHelper(int resource, float x, float y, float height)
	{

		// Pads single digits to two characters, so 7 shows as "07" and 12 as "12". The rect also
		// uses x as its width.
		if (resource < 10) 
			UnityEngine.GUI.Label(new Rect(x, y, x, height) ,"0" + resource); 
		if (resource >= 10)
			UnityEngine.GUI.Label(new Rect(x, y, x, height) ,"" + resource);

	}
}
