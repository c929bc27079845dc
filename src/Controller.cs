using UnityEngine;

/// <summary>
/// The player (tag and name "Player"). It steers, throttles and moves only while Library.active
/// and Library.action; once destroyed it stays down for Library.TIMEOUT seconds of unpaused time,
/// and for good once a level's last life is lost; in the arena it comes back with a full hull.
/// </summary>
public class Controller : MonoBehaviour {

    public float speed;
    /// <summary>
    /// Throttle limits; SpeedBar draws speeds from -10 to 101.
    /// </summary>
    public float minSpeed = -10;
    public float maxSpeed = 100;
    public float acceleration = 25;
    public float handling = 90;

    public float hp = 100;
    public float hull = 100;
    /// <summary>
    /// Seconds until a destroyed player gets control back.
    /// </summary>
    public float timeout;

    /// <summary>
    /// This frame's steering input, clamped to -1..1.
    /// </summary>
    public float normalizedPitch;
    public float normalizedRoll;

    /// <summary>
    /// One child per ship index; only ships[Library.ship] is shown and flown.
    /// </summary>
    public GameObject[] ships;
    public PlayerCamera camera;
    public CharacterController cc;

    private ShipController ship;

    /// <summary>
    /// The ship is picked here rather than in Start: its weapons read controller and id in their own
    /// Start, which may run before this script's.
    /// </summary>
    private void Awake () {
        if (ships == null)
            return;
        for (int i = 0; i < ships.Length; i++) {
            if (ships[i] != null && i != Library.ship)
                ships[i].SetActive(false);
        }
        if (Library.ship < ships.Length && ships[Library.ship] != null) {
            ship = ships[Library.ship].GetComponent<ShipController>();
            ship.controller = this;
            ship.id = Library.playerID;
            ships[Library.ship].SetActive(true);
        }
    }

    // Use this for initialization
    private void Start () {
        if (cc == null)
            cc = GetComponent<CharacterController>();
        if (camera == null)
            camera = GetComponentInChildren<PlayerCamera>();
    }

    private void Update () {
        // The hit that takes a level's last life leaves lifes at 0 for the game-over menu; the arena
        // (Library.network) counts no lives, so there control always comes back. The hull is
        // restored here too: the arena has no level script to do it.
        if (!Library.active && Library.action && (Library.network || Library.lifes != 0)) {
            timeout -= Time.deltaTime;
            if (timeout <= 0) {
                timeout = 0;
                ResetHP();
                Library.active = true;
            }
        }

        bool mouse = Library.control == Library.MOUSE;
        float pitch = Input.GetAxis(mouse ? "Mouse Y" : "Vertical") * Library.sentitivity * Library.invertY;
        float roll = Input.GetAxis(mouse ? "Mouse X" : "Horizontal") * Library.sentitivity;
        normalizedPitch = Library.enablePitch ? Mathf.Clamp(pitch, -1, 1) : 0;
        normalizedRoll = Library.enableRoll ? Mathf.Clamp(roll, -1, 1) : 0;

        bool flying = Library.active && Library.action;
        if (flying) {
            // The throttle never pushes past its limits, but leaves alone a speed a level set
            // outside them.
            if (ControlLayout.Pressed("ThrottleUp") && speed < maxSpeed)
                speed = Mathf.Min(speed + acceleration * Time.deltaTime, maxSpeed);
            if (ControlLayout.Pressed("ThrottleDown") && speed > minSpeed)
                speed = Mathf.Max(speed - acceleration * Time.deltaTime, minSpeed);

            transform.Rotate(normalizedPitch * handling * Time.deltaTime, 0, -normalizedRoll * handling * Time.deltaTime);
            cc.Move(transform.forward * speed * Time.deltaTime);
        }

        if (ship != null) {
            ship.fire1 = flying && ControlLayout.Pressed("Fire1");
            ship.fire2 = flying && ControlLayout.Pressed("Fire2");
            ship.active = Library.active;
        }
    }

    /// <summary>
    /// Ignored while the player is down. The hit that empties hp costs a life and counts a death.
    /// </summary>
    public void Damage(float damage) {
        if (!Library.active)
            return;

        hp -= damage;
        Library.damageScore += damage;
        if (hp <= 0) {
            hp = 0;
            Library.active = false;
            timeout = Library.TIMEOUT;
            Library.lifes--;
            Library.deaths++;
            Library.deathScore++;
        }
    }

    public void Repair(float amount) {
        if (hp < hull)
            hp = Mathf.Min(hp + amount, hull);
    }

    public void ResetHP() {
        hp = hull;
    }
}
