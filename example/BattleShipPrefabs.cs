// The prefab templates of BattleShipScene: the enemies of every type (with their colliders, child
// "Head" colliders where head shots apply, health bars, guns), the projectiles and blasts the pools
// copy ("P_Explosion" and "A_Explosion" child colliders, as EnemyScript checks by name).
// Templates are active objects under the scene's inactive "~Prefabs" holder, so that pools and
// Instantiate make live copies of them.
using UnityEngine;

public partial class BattleShip
{
	// ---- enemies ----

	// An enemy: a kinematic body with its box, the health bar over a rendered body, death sound
	// and particles, and (for those that move by themselves) GenericMovement with its Canon.
	static T Enemy<T>(string name, Constants.EnemyType type, Vector3 size, float damage) where T : EnemyScript
	{
		GameObject go = Parts.Obj(name, Parts.Prefabs());
		Transform t = go.transform;
		Box(go, size, false);
		Body(go);
		T e = go.AddComponent<T>();
		e.enemyType = type;
		e.damage = damage;
		e.recycleDelay = 4f;
		e.deathSound = go.AddComponent<AudioSource>();
		e.particlesE = Particles("Explosion", t);
		HealthScript health = go.AddComponent<HealthScript>();
		health.renderObject = Art("Model", t).gameObject;
		health.positionOffset = new Vector2(-14f, -30f);
		e.healthScript = health;
		return e;
	}

	static GenericMovement Movement(EnemyScript e, GenericMovement.MovementType type, float speed, float stopDistance, float fireRate)
	{
		GenericMovement move = e.gameObject.AddComponent<GenericMovement>();
		move.Movement = type;
		move.movementSpeed = speed;
		move.stopDistance = stopDistance;
		move.rotationSpeed = 4f;
		Canon canon = e.gameObject.AddComponent<Canon>();
		canon.fireRate = fireRate;
		move.canonScript = canon;
		e.movementScript = move;
		return move;
	}

	static void Head(EnemyScript e, Vector3 localPosition, Vector3 size)
	{
		Box(Child("Head", e.transform, localPosition), size, false);
	}

	static EnemyMiniShip MiniShipPrefab()
	{
		EnemyMiniShip e = Enemy<EnemyMiniShip>("EnemyMiniShip", Constants.EnemyType.VEHICLE, new Vector3(6f, 4f, 14f), 1f);
		e.fireSound = Parts.Sound("FireSound", e.transform);
		Head(e, new Vector3(0f, 2.5f, -3f), new Vector3(1f, 1f, 1f));
		Movement(e, GenericMovement.MovementType.Straight, 15f, 90f, 4f);
		return e;
	}

	static EnemyNavyShip NavyShipPrefab()
	{
		EnemyNavyShip e = Enemy<EnemyNavyShip>("EnemyNavyShip", Constants.EnemyType.VEHICLE, new Vector3(10f, 8f, 30f), 1.5f);
		e.fireSound = Parts.Sound("FireSound", e.transform);
		Movement(e, GenericMovement.MovementType.Straight, 12f, 110f, 5f);
		return e;
	}

	static EnemyAdmiralShip AdmiralShipPrefab()
	{
		EnemyAdmiralShip e = Enemy<EnemyAdmiralShip>("EnemyAdmiralShip", Constants.EnemyType.VEHICLE, new Vector3(12f, 10f, 40f), 2f);
		e.fireSound = Parts.Sound("FireSound", e.transform);
		Movement(e, GenericMovement.MovementType.Straight, 10f, 130f, 5f);
		return e;
	}

	static EnemySubmarineScript SubmarinePrefab()
	{
		EnemySubmarineScript e = Enemy<EnemySubmarineScript>("EnemySubmarine", Constants.EnemyType.VEHICLE, new Vector3(6f, 4f, 30f), 2f);
		e.fireSound = Parts.Sound("FireSound", e.transform);
		Movement(e, GenericMovement.MovementType.Straight, 10f, 100f, 6f);
		return e;
	}

	// The boss of every fifth level.
	static EnemyCarrierShip CarrierPrefab()
	{
		EnemyCarrierShip e = Enemy<EnemyCarrierShip>("EnemyCarrierShip", Constants.EnemyType.VEHICLE, new Vector3(30f, 20f, 120f), 3f);
		e.isBoss = true;
		e.recycleDelay = 6f;
		e.fireSound = Parts.Sound("FireSound", e.transform);
		Movement(e, GenericMovement.MovementType.Straight, 8f, 180f, 4f);
		return e;
	}

	// Aircraft names contain "Air": torpedoes skip them.
	static EnemyCopterScript CopterPrefab()
	{
		EnemyCopterScript e = Enemy<EnemyCopterScript>("AirCopter", Constants.EnemyType.VEHICLE, new Vector3(10f, 5f, 12f), 1f);
		Head(e, new Vector3(0f, 0.5f, 3f), new Vector3(1.5f, 1.5f, 1.5f));
		GenericMovement move = Movement(e, GenericMovement.MovementType.Helicopter_Circle, 18f, 70f, 4f);
		move.rotationSpeed = 5f;
		return e;
	}

	static EnemySpitFireScript SpitFirePrefab()
	{
		EnemySpitFireScript e = Enemy<EnemySpitFireScript>("AirSpitfire", Constants.EnemyType.VEHICLE, new Vector3(12f, 4f, 12f), 1f);
		e.particles = e.gameObject.AddComponent<ParticleEmitter>();
		Plane(Movement(e, GenericMovement.MovementType.P_Straight, 30f, 0f, 1f));
		return e;
	}

	static EnemyF22Script F22Prefab()
	{
		EnemyF22Script e = Enemy<EnemyF22Script>("AirF22", Constants.EnemyType.VEHICLE, new Vector3(12f, 4f, 14f), 1.5f);
		e.particles = e.gameObject.AddComponent<ParticleEmitter>();
		Plane(Movement(e, GenericMovement.MovementType.P_Straight, 40f, 0f, 1f));
		return e;
	}

	// Planes open fire inside 150 units, fly over and turn back 350 units out.
	static void Plane(GenericMovement move)
	{
		move.planeFireDistance = 150f;
		move.planeReturnDistance = 350f;
		move.planeLookBackTime = 3f;
	}

	// A paratrooper: he keeps his scale, floats down under his parachute and, once landed, his
	// fire animation ("State" 4) calls OnFired.
	static EnemySoldierScript SoldierPrefab()
	{
		EnemySoldierScript e = Enemy<EnemySoldierScript>("EnemySoldier", Constants.EnemyType.PARATROOPER, new Vector3(1.2f, 2.4f, 1.2f), 0.5f);
		Transform t = e.transform;
		e.recycleDelay = 2f;
		e.fireRate = 2.5f;
		e.animScript = e.gameObject.AddComponent<SoldierAnimScript>();
		e.animScript.animator = e.gameObject.AddComponent<Animator>();
		e.animScript.soldier = e;
		e.muzzle = Child("Muzzle", t, new Vector3(0.3f, 0.6f, 0.6f));
		e.parachute = Parts.Inactive("Parachute", t);
		e.parachute.transform.localPosition = new Vector3(0f, 3f, 0f);
		e.fireSound = Parts.Sound("FireSound", t);
		Head(e, new Vector3(0f, 1.5f, 0f), new Vector3(0.6f, 0.6f, 0.6f));
		return e;
	}

	// ---- projectiles and effects ----

	static Bullet BulletPrefab()
	{
		GameObject go = Parts.Obj("Bullet", Parts.Prefabs());
		Box(go, new Vector3(0.2f, 0.2f, 0.5f), true);
		Bullet bullet = go.AddComponent<Bullet>();
		GameObject blast = Parts.Obj("BulletExplosion", Parts.Prefabs());
		Explosion explosion = blast.AddComponent<Explosion>();
		explosion.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		explosion.duration = 0.3f;
		bullet.explosionPrefab = explosion;
		return bullet;
	}

	static EnemyRocketScript RocketPrefab()
	{
		GameObject go = Parts.Obj("EnemyRocket", Parts.Prefabs());
		Transform t = go.transform;
		Box(go, new Vector3(0.5f, 0.5f, 2f), true);
		EnemyRocketScript rocket = go.AddComponent<EnemyRocketScript>();
		rocket.rotationSpeed = 3f;
		rocket.movementSpeed = 60f;
		rocket.blastTime = 1f;
		rocket.meshRenderer = go.AddComponent<MeshRenderer>();
		rocket.blast = Particles("Blast", t);
		rocket.blast.gameObject.SetActive(false);
		rocket.thrust = Particles("Thrust", t);
		return rocket;
	}

	static EnemyBigMgBulletScript MgBulletPrefab()
	{
		GameObject go = Parts.Obj("EnemyMgBullet", Parts.Prefabs());
		Transform t = go.transform;
		Box(go, new Vector3(0.3f, 0.3f, 1f), true);
		EnemyBigMgBulletScript bullet = go.AddComponent<EnemyBigMgBulletScript>();
		bullet.rotationSpeed = 3f;
		bullet.movementSpeed = 80f;
		bullet.blastTime = 0.5f;
		bullet.meshRenderer = go.AddComponent<MeshRenderer>();
		bullet.blast = Parts.Obj("Blast", t).AddComponent<ParticleEmitter>();
		bullet.thrust = Particles("Thrust", t);
		return bullet;
	}

	static FireEffectParticleScript FireEffectPrefab()
	{
		GameObject go = Parts.Obj("FireEffect", Parts.Prefabs());
		FireEffectParticleScript effect = go.AddComponent<FireEffectParticleScript>();
		effect.effect = Particles("Sparks", go.transform);
		effect.variants = new GameObject[] { Parts.Obj("Look0", go.transform), Parts.Obj("Look1", go.transform) };
		effect.lifeTime = 0.3f;
		return effect;
	}

	// The laser missile (and torpedo): its blast is the child trigger "P_Explosion", on only while
	// it explodes.
	static LaserMissile LaserMissilePrefab()
	{
		GameObject go = Parts.Obj("LaserMissile", Parts.Prefabs());
		Transform t = go.transform;
		go.AddComponent<AudioSource>();
		LaserMissile missile = go.AddComponent<LaserMissile>();
		missile.rotationSpeed = 6f;
		missile.laserSpeed = 80f;
		missile.torpedoSpeed = 40f;
		missile.blastTime = 1f;
		missile.meshRenderer = go.AddComponent<MeshRenderer>();
		missile.collider = Box(Parts.Obj("P_Explosion", t), new Vector3(14f, 14f, 14f), true);
		missile.collider.enabled = false;
		missile.cam = Parts.Inactive("MissileCamera", t);
		missile.blast = Particles("Blast", t);
		missile.Thrust = Particles("Thrust", t);
		return missile;
	}

	// An artillery shell of the air-strike power: it arcs onto its target and blows up with the
	// child trigger "A_Explosion".
	static ArtilleryFire ArtilleryShellPrefab()
	{
		GameObject go = Parts.Obj("ArtilleryShell", Parts.Prefabs());
		Transform t = go.transform;
		go.AddComponent<AudioSource>();
		go.AddComponent<MeshRenderer>();
		ArtilleryFire shell = go.AddComponent<ArtilleryFire>();
		shell.speed = 70f;
		shell.rotationSpeed = 10f;
		shell.isProjectile = true;
		shell.collider = Box(Parts.Obj("A_Explosion", t), new Vector3(14f, 14f, 14f), true);
		shell.collider.enabled = false;
		shell.blast = Particles("Blast", t);
		return shell;
	}

	// A bomb of the strike planes; its particles' object is the blast trigger "A_Explosion".
	static AirStrikeBomb AirStrikeBombPrefab()
	{
		GameObject go = Parts.Obj("AirStrikeBomb", Parts.Prefabs());
		Transform t = go.transform;
		go.AddComponent<AudioSource>();
		AirStrikeBomb bomb = go.AddComponent<AirStrikeBomb>();
		bomb.renderer = go.AddComponent<MeshRenderer>();
		GameObject blast = Parts.Obj("A_Explosion", t);
		bomb.particles = blast.AddComponent<ParticleSystem>();
		Box(blast, new Vector3(12f, 12f, 12f), true).enabled = false;
		return bomb;
	}
}
