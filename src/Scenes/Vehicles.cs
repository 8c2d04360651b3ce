using UnityEngine;

public static partial class Scenes
{
	static readonly string[] BikeClips = {
		"drive-start", "start-enigine", "whellie", "drive-loop", "drive-nitro", "drive-end", "drive-act-1", "extra-stop",
		"stoppie 180", "ride", "drift", "mount-bike", "drive-kick1", "drive-kick2", "idle-b", "Drive",
	};

	/// <summary>
	/// The CarList object (tag "CarList") with a vehicle prefab for each car ID: the player's bikes 0 to 9
	/// and the rivals' up to 13 (GangDetails spawns 5 to 13). Shared by the garage and the race.
	/// </summary>
	static CarList CarListObject()
	{
		GameObject listGo = Node("CarList");
		listGo.tag = "CarList";
		CarList list = listGo.AddComponent<CarList>();
		list.Cars = new GameObject[14];
		for (int id = 0; id < list.Cars.Length; id++)
		{
			list.Cars[id] = Engine.MakePrefab(Bike(id));
		}
		return list;
	}

	/// <summary>
	/// One bike: what CarController, CarSpecifications, Customization and CarShowRoom look up, and both
	/// controllers, disabled, for GameManager to enable one.
	/// </summary>
	static GameObject Bike(int id)
	{
		GameObject bike = Node("Bike" + id);
		Rigidbody body = bike.AddComponent<Rigidbody>();
		body.mass = 3000f;
		BoxCollider box = bike.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 0.6f, 0);
		box.size = new Vector3(0.6f, 1.2f, 2f);
		AudioSource[] sounds = Sounds(bike, 2);
		sounds[0].loop = true;	// engine, then skid

		Node("CenterOfMass", bike, new Vector3(0, 0.4f, 0));
		GameObject rider = Node("biker+crb-Y_Prefab", bike, new Vector3(0, 0.8f, 0));
		Animation animation = rider.AddComponent<Animation>();
		foreach (string clip in BikeClips)
		{
			animation.AddClip(new AnimationClip { name = clip }, clip);
		}
		rider.AddComponent<BikeAnimationManager>();
		GameObject head = Node("Head", rider, new Vector3(0, 0.7f, 0));
		GameObject flares = Node("FlaresCollider", bike);
		flares.AddComponent<BoxCollider>().isTrigger = true;

		GameObject nitro = Node("NitroBoost", bike, new Vector3(0, 0.4f, -1f));
		ParticleEmitter nitroEmitter = nitro.AddComponent<ParticleEmitter>();

		Customization paint = bike.AddComponent<Customization>();
		paint.BodyMesh = Node("Body", bike, new Vector3(0, 0.6f, 0));
		paint.BodyMesh.AddComponent<Renderer>();
		paint.GlassMesh = Node("Glass", bike, new Vector3(0, 1f, 0.3f));
		paint.GlassMesh.AddComponent<Renderer>();

		CarSpecifications spec = bike.AddComponent<CarSpecifications>();
		spec.CarNumber = id;
		spec.engine = new CarSpecifications.Engine();
		spec.engine.gearRatios = new float[] { 15.8f, 11f, 7.6f, 5.4f, 3.6f, 2.5f };
		spec.engine.maxRPM = id < 10 ? BikeMaxRPM[id] : 8000f;
		spec.engine.minRPM = 800f;
		spec.engine.AccelerationFactor = 200f;
		spec.wheelFL = Wheel("WheelFL", bike, new Vector3(-0.1f, 0.3f, 0.7f), true);
		spec.wheelFR = Wheel("WheelFR", bike, new Vector3(0.1f, 0.3f, 0.7f), true);
		spec.wheelRL = Wheel("WheelRL", bike, new Vector3(-0.1f, 0.3f, -0.7f), false);
		spec.wheelRR = Wheel("WheelRR", bike, new Vector3(0.1f, 0.3f, -0.7f), false);

		foreach (CarController controller in new CarController[] { bike.AddComponent<PlayerController>(), bike.AddComponent<AiController>() })
		{
			controller.isBikeModel = true;
			controller.BikeType = id < 10 ? 1 : 2;
			controller.BikeModelObj = rider;
			controller.BikerModelTransform = head;
			controller.FlaresColliderHiderObj = flares;
			controller.NitroBoostParticle = nitroEmitter;
			controller.enabled = false;
		}
		return bike;
	}

	/// <summary>The engine limit of each player bike, as CarProperties gives it.</summary>
	static readonly float[] BikeMaxRPM = { 4000f, 4500f, 5000f, 5500f, 6500f, 6000f, 6500f, 7000f, 7500f, 9000f };

	/// <summary>A wheel: its collider on one object, its turning mesh and tyre smoke beside it.</summary>
	static CarSpecifications.Wheel Wheel(string name, GameObject bike, Vector3 at, bool isFront)
	{
		CarSpecifications.Wheel wheel = new CarSpecifications.Wheel();
		wheel.collider = Node(name + "Collider", bike, at).AddComponent<WheelCollider>();
		wheel.collider.radius = 1.14f;
		wheel.transform = Node(name, bike, at).transform;
		wheel.psSmoke = Node(name + "Smoke", wheel.transform.gameObject).AddComponent<ParticleSystem>();
		wheel.isFront = isFront;
		return wheel;
	}
}
