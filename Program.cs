// The start plays the Unity engine's part, job by job on a new scene, printing what each did. A frame is 0.02 s.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Object.Instantiate names a copy after its original plus "(Clone)", so this is the name a
    /// copy of the Projectile object from BuildScene gets; Find returns the first object in the
    /// scene with that name.
    /// </summary>
    const string Shot = "Projectile(Clone)";

    public static void BuildScene() {
        Scene.Clear();
        GameObject player = Solid<CharacterMovement>("Player", 0, true).gameObject;
        // Place sets the world position before parenting, and the parent setter keeps it, so
        // Target stays at (0, 1.5, 0) and from then on moves with the Player.
        GameObject target = Place("Target", 1.5f, 0, player);
        // The camera ends at a local offset of (0, 1, -4) from Target.
        Camera camera = Place("Main Camera", 2.5f, -4, target).AddComponent<Camera>();
        camera.Target = target.transform;
        camera.Player = player.transform;
        new GameObject("HealthText").AddComponent<Text>();
        // CallAll skips disabled behaviours, so this Text gets no Start, Update or LateUpdate
        // calls while it is off.
        new GameObject("GameOver").AddComponent<Text>().enabled = false;
        // The Projectile object sits at z -100 with no Rigidbody; a copy made by Instantiate takes
        // its Collider and script along.
        Solid<Projectile>("Projectile", -100, false);
        // A bare object with no components, so a copy of it is named Fire(Clone).
        new GameObject("Fire");
        // Tip is placed at world (0, 1, 2), one unit above the Staff at (0, 0, 2), and stays the
        // Staff's child, with its own Collider but no Rigidbody.
        Place("Tip", 1, 2, Solid<Staff>("Staff", 2, true).gameObject).AddComponent<Collider>();
        Solid<Sword>("Sword", 4, true);
        Solid<ThrowingKnife>("ThrowingKnife", 8, true);
        // The Tree, which has no Rigidbody, keeps a reference to the Logs object (at z 6) in its
        // logs field.
        Solid<Tree>("Tree", 10, false).logs = Solid<Logs>("Logs", 6, true).gameObject;
    }

    static GameObject Place(string name, float y, float z, GameObject parent) {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(0, y, z);
        placed.transform.parent = parent?.transform;
        return placed;
    }

    /// <summary>
    /// Components are appended in the order Rigidbody, Collider, T, and GetComponent returns the
    /// first match of a type.
    /// </summary>
    static T Solid<T>(string name, float z, bool rigid) where T : Component, new() {
        GameObject solid = Place(name, 0, z, null);
        if (rigid) solid.AddComponent<Rigidbody>();
        solid.AddComponent<Collider>();
        return solid.AddComponent<T>();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Throws NullReferenceException when no object has the name; At is the lookup that allows a
    /// missing object.
    /// </summary>
    static T Get<T>(string name) => Find(name).GetComponent<T>();

    // A rounded zero shows no sign.
    static string Show(Vector3 v) => v.ToString("0.0;-0.0;0.0", null);

    /// <summary>
    /// Rotates local forward (unit Z) by the world rotation, so an unrotated object gives &lt;0.0,
    /// 0.0, 1.0&gt;.
    /// </summary>
    static string Facing(string name) => Show(Find(name).transform.TransformDirection(Vector3.forward));

    static string At(string name) => Find(name) == null ? "gone" : Show(Find(name).transform.position);

    static string Held(string name) => $"{name} held by {Find(name).transform.parent?.gameObject.name ?? "none"}, kinematic {Get<Rigidbody>(name).isKinematic}, mass {Get<Rigidbody>(name).mass}";

    /// <summary>
    /// Plays whole frames until the object is gone, so the time read is the end of the frame that
    /// removed it; for an object that stays, the loop never ends.
    /// </summary>
    static string GoneAt(string name) {
        while (Find(name) != null) Scene.PlayFrame();
        return $"gone at {Scene.time:F2} s";
    }

    /// <summary>
    /// The axis holds for every frame of the call, and afterwards all axes are cleared, including
    /// any set directly beforehand, as Walk does with Vertical.
    /// </summary>
    public static void Play(int frames, string axis = null, float value = 0) {
        if (axis != null) Input.axes[axis] = value;
        for (int i = 0; i < frames; i++) Scene.PlayFrame();
        Input.axes.Clear();
    }

    /// <summary>
    /// PlayFrame clears buttons at its end, so a press lasts exactly one frame.
    /// </summary>
    static void Press(string button) {
        Input.buttons.Add(button);
        Scene.PlayFrame();
    }

    // The contacts that physics would report.
    static void Bump(string item) => Find("Player").SendMessage("OnCollisionEnter", new Collision { gameObject = Find(item) });

    /// <summary>
    /// Each side gets the other's Collider, the first object before the second, as a trigger is
    /// reported to both.
    /// </summary>
    static void Touch(string a, string b) {
        GameObject first = Find(a), second = Find(b);
        first.SendMessage("OnTriggerEnter", second.GetComponent<Collider>());
        second.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
    }

    /// <summary>
    /// The Staff contact is delivered before the Fire1 frame.
    /// </summary>
    static void Shoot() {
        Bump("Staff");
        Press("Fire1");
    }

    /// <summary>
    /// Each Play call holds one axis for one frame, so the X and Y mouse moves land in separate
    /// frames.
    /// </summary>
    public static string Look() {
        Play(1, "Mouse X", 90 / 3.5f);
        Play(1, "Mouse Y", -30);
        return $"cursor visible {Cursor.visible}, {Cursor.lockState}; facing: Target {Facing("Target")}, Player {Facing("Player")}, camera {Facing("Main Camera")}";
    }

    public static string Walk() {
        Play(1, "Mouse X", 90 / 3.5f);
        Input.axes["Vertical"] = 1;
        // Vertical was set directly, so this frame has Vertical and HorizontalStrafe together, and
        // Play then clears both.
        Play(1, "HorizontalStrafe", 1);
        // The Camera sets the yaw each LateUpdate: a turn shows with it off.
        Get<Camera>("Main Camera").enabled = false;
        Play(1, "Horizontal", 1);
        return $"Player at {At("Player")}, faces {Facing("Player")}";
    }

    public static string Jump() {
        // Two presses in consecutive frames; the velocity is read after the second.
        Press("Jump");
        Press("Jump");
        return $"two jumps: velocity {Show(Get<Rigidbody>("Player").velocity)}";
    }

    public static string Health() {
        string start = Get<Text>("HealthText").text;
        // No frame runs between these calls and the second read of the text.
        Get<CharacterMovement>("Player").takeDamage(50);
        Get<CharacterMovement>("Player").heal(20);
        return $"{start}, then {Get<Text>("HealthText").text}";
    }

    public static string Death() {
        Get<CharacterMovement>("Player").takeDamage(200);
        while (!Application.quitRequested) Scene.PlayFrame();
        return $"Player {At("Player")}, GameOver shown {Get<Text>("GameOver").enabled}, quit at {Scene.time:F2} s";
    }

    public static string PickUp() {
        Bump("Staff");
        Bump("Sword");
        // Walk runs after both contacts and leaves the Camera disabled for the rest of this job.
        Walk();
        return $"{Held("Staff")}, at {At("Staff")}; Sword at {At("Sword")}";
    }

    public static string Drop() {
        Bump("Sword");
        Press("Drop");
        // Read right after the Drop frame, before the Staff contact.
        string dropped = Held("Sword");
        Bump("Staff");
        return $"{dropped}; then Staff at {At("Staff")}";
    }

    public static string Throw() {
        // One frame of Mouse X comes before the Sword contact and the Fire1 frame.
        Play(1, "Mouse X", 90 / 3.5f);
        Bump("Sword");
        Press("Fire1");
        return $"{Held("Sword")}, velocity {Show(Get<Rigidbody>("Sword").velocity)}";
    }

    public static string StaffShot() {
        Shoot();
        return $"Projectile(Clone) at {At(Shot)}; {GoneAt(Shot)}";
    }

    public static string Projectile() {
        Shoot();
        // 20 frames of 0.02 s make 0.4 s of play.
        Play(20);
        // The Tip and Staff contacts come before the position is read, and the Sword contact comes
        // after.
        Touch(Shot, "Tip");
        Touch(Shot, "Staff");
        string flown = At(Shot);
        Touch(Shot, "Sword");
        return $"after 20 frames, Tip and Staff: {flown}; after Sword: {At(Shot)}";
    }

    public static string Ignite() {
        Shoot();
        // The Logs contact follows Shoot's Fire1 frame with no frame in between.
        Touch(Shot, "Logs");
        return $"Fire(Clone) at {At("Fire(Clone)")}; {GoneAt("Fire(Clone)")}";
    }

    public static string FellTree() {
        // No frame is played between the Sword contact and reading the Tree's position.
        Touch("Tree", "Sword");
        string standing = At("Tree");
        Shoot();
        Touch(Shot, "Tree");
        return $"Tree after Sword: {standing}; after a projectile: {At("Tree")}, Logs(Clone) at {At("Logs(Clone)")}";
    }

    public static string ThrowingKnife() {
        Bump("ThrowingKnife");
        Press("Fire1");
        string held = Held("ThrowingKnife");
        // Drop comes one frame after Fire1, and the held state is read between them.
        Press("Drop");
        return $"{held}, ThrowingKnife(Clone) at {At("ThrowingKnife(Clone)")}; then {Held("ThrowingKnife")}";
    }

    public static void Main() {
        // Death is last because Scene.Clear does not reset Application.quitRequested, which Death
        // waits on.
        foreach (Func<string> job in new Func<string>[] { Look, Walk, Jump, Health, PickUp, Drop, Throw, StaffShot, Projectile, Ignite, FellTree, ThrowingKnife, Death }) {
            BuildScene();
            // One frame before each job lets every script's Start run, then Update and LateUpdate
            // in the same frame, since CallAll marks a script started before the Update pass.
            Play(1);
            // Method.Name gives the job's method name, such as Look.
            Console.WriteLine(job.Method.Name + ": " + job());
        }
    }
}
