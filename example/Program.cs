// Plays Unity's part: builds a scene of the project's components, runs a frame a line of input and prints what it left.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture makes Convert.ChangeType read argument values such as 2.5 with a dot, and
// makes plain floats print with a dot, whatever the host's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var scene = new System.Collections.Generic.List<GameObject>();

GameObject machineObject = Spawn(0, 0, 0);
GravityMachine machine = machineObject.AddComponent<GravityMachine>();
// The machine's object also carries stickOnCollision, so the collision events sent to it reach
// both scripts.
machineObject.AddComponent<stickOnCollision>();
// Matches the tag that Body puts on both bodies.
machine.ObjectsTagName = "Gravity";
machine.ForceRange = 5;
machine.ForceSpeed = 10;
machine.Glass = Spawn(0, 0, 0).transform;
Material glass = machine.Glass.gameObject.AddComponent<Renderer>().material;
glass.color = new Color(0.5f, 0.5f, 0.5f, 1);
machine.LightA = Spawn(0, 1, 0).AddComponent<Light>();
machine.LightB = Spawn(0, -1, 0).AddComponent<Light>();
// With range 5 around the origin, the first cloth (3 away), the first emitter (4 away) and the
// first body (3 away) lie inside it; the others, 12, 20 and 9 away, lie outside.
machine.Cloths = new[] { Spawn(0, 3, 0).AddComponent<Cloth>(), Spawn(0, 0, -12).AddComponent<Cloth>() };
machine.ParticleSystems = new[] { Spawn(0, 0, 4).AddComponent<ParticleEmitter>(), Spawn(20, 0, 0).AddComponent<ParticleEmitter>() };
Rigidbody[] bodies = { Body(3), Body(-9) };

PropellerSpin propeller = Spawn(0, 0, 8).AddComponent<PropellerSpin>();
propeller.Active = true;
propeller.Propeler = Spawn(0, 0, 8).transform;
propeller.Force = Spawn(0, 0, 10).AddComponent<DirectionalForce>().transform;
// The Force object is turned 90 degrees about Y, while the propeller's own transform starts
// unturned.
propeller.Force.rotation = Quaternion.Euler(0, 90, 0);
RotateObjectX rotateX = Spawn(8, 0, 0).AddComponent<RotateObjectX>();
rotateX.speed = 90;
rotateX.MyObject = Spawn(8, 0, 0);
RotateObjectY rotateY = Spawn(-8, 0, 0).AddComponent<RotateObjectY>();
rotateY.speed = 90;
rotateY.MyObject = Spawn(-8, 0, 0);

// Taken once, after every object exists, so arguments can reach every component in the scene.
Component[] components = scene.SelectMany(go => go.GetComponents<Component>()).ToArray();
foreach (string arg in args)
{
	// Splitting into at most 2 parts keeps any further '=' in the value; an argument without '='
	// has one part, matches no field and is reported as unknown.
	string[] pair = arg.Split('=', 2);
	var fields = components.Select(c => (c, field: c.GetType().GetField(pair[0]))).Where(f => f.field != null && pair.Length == 2).ToArray();
	foreach (var (component, field) in fields)
		field.SetValue(component, Convert.ChangeType(pair[1], field.FieldType));
	if (fields.Length == 0)
		Console.WriteLine("unknown argument: " + arg);
}

// One contact, with the body at x 3, serves every event in every frame.
Collision collision = new Collision { rigidbody = bodies[0] };
Collider collider = bodies[0].GetComponent<Collider>();
string[] events = { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit", "OnTriggerStay", "OnTriggerExit" };
string[] inputs = { "E", "right", "up", "down", "selected" };
int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	Console.WriteLine($"frame {++frame}: {line}");
	foreach (string word in words.Except(inputs).Except(events))
		Console.WriteLine("  unknown word: " + word);
	Time.deltaTime = 0.02f;
	// Cleared each frame, so E counts as pressed only in a frame whose line names it.
	Input.KeysDown.Clear();
	if (words.Contains("E"))
		Input.KeysDown.Add(KeyCode.E);
	Input.MouseButtons[1] = words.Contains("right");
	// When a line gives both up and down, up wins: 0.1.
	Input.Axes["Mouse ScrollWheel"] = words.Contains("up") ? 0.1f : words.Contains("down") ? -0.1f : 0;
	// Emptied so that only this frame's spheres are printed.
	Gizmos.WireSpheres.Clear();

	// Update on every script, then the events that Unity raises on the machine, then the editor's gizmos.
	foreach (GameObject go in scene)
		Send(go, "Update");
	// Intersect drops repeats, so an event named twice in a line is sent once.
	foreach (string word in words.Intersect(events))
		Send(machineObject, word, word.StartsWith("OnTrigger") ? collider : collision);
	if (words.Contains("selected"))
		Send(machineObject, "OnDrawGizmosSelected");

	Console.WriteLine($"  machine: ForceSpeed {machine.ForceSpeed}, ForceRange {machine.ForceRange}, LightA {machine.LightA.intensity}, LightB {machine.LightB.intensity}, glass {glass.color}");
	foreach (Rigidbody body in bodies)
		Console.WriteLine($"  body at {body.transform.position}: velocity {body.velocity}, useGravity {body.useGravity}, drag {body.drag}, angularDrag {body.angularDrag}");
	foreach (Cloth cloth in machine.Cloths)
		Console.WriteLine($"  cloth at {cloth.transform.position}: externalAcceleration {cloth.externalAcceleration}");
	foreach (ParticleEmitter emitter in machine.ParticleSystems)
		Console.WriteLine($"  emitter at {emitter.transform.position}: localVelocity {emitter.localVelocity}");
	Console.WriteLine($"  rotations: propeller {propeller.transform.rotation}, its blade {propeller.Propeler.rotation}, X rotated {rotateX.MyObject.transform.rotation}, Y rotated {rotateY.MyObject.transform.rotation}");
	foreach (var sphere in Gizmos.WireSpheres)
		Console.WriteLine($"  wire sphere: {sphere.color} at {sphere.center}, radius {sphere.radius}");
}

GameObject Spawn(float x, float y, float z)
{
	GameObject go = new GameObject();
	go.transform.position = new Vector3(x, y, z);
	scene.Add(go);
	return go;
}

Rigidbody Body(float x)
{
	GameObject go = Spawn(x, 0, 0);
	go.tag = "Gravity";
	go.AddComponent<Collider>();
	return go.AddComponent<Rigidbody>();
}

// Unity's messages: the method of that name on each script of the object.
void Send(GameObject target, string message, params object[] arguments)
{
	// Type.GetMethod finds public methods only, so a script without a public method of that name
	// is skipped silently.
	foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
		script.GetType().GetMethod(message)?.Invoke(script, arguments);
}
