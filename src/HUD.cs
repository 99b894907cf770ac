/*
 * Draws the in-game panel: a music toggle, a disconnect button and, once SetOwner has supplied a
 * ship, health, sprint and reload bars plus the minimap. SetOwner caches the ship's weapon, health
 * and movement components, and OnGUI reads them every frame. Start registers ResetUIScale as a
 * screen size change callback and calls it once, and OnGUI applies the resulting guiMatrix.
 */
using UnityEngine;

public partial class HUD : MonoBehaviour {
    [SerializeField]
    private Minimap minimap;
	
    public GUIStyle background;

    public Texture2D musicOn;
    public Texture2D musicOff;

    public GUIStyle smallButton;

    public GUIStyle barStyle;

    public ProgressBar healthBar;
    public ProgressBar sprintBar;
    public ProgressBar reloadBar;
    public ProgressBar specialBar;

    private Transform owner;

    private Rect backgroundRectangle;

    private WeaponMechanics weaponScript;
    private ShipHealth healthScript;
    private ShipMovement shipmovement;

    private float uiScale = 1;
    private Matrix4x4 guiMatrix;

    public void SetOwner(Transform newOwner)
    {
        owner = newOwner;

        weaponScript = owner.GetComponent<WeaponMechanics> ();
        healthScript = owner.GetComponent<ShipHealth> ();
        shipmovement = owner.GetComponent<ShipMovement> ();
    }

    void Start(){
        Utilities.Init ();
        Utilities.AddScreenSizeChangeCallback (ResetUIScale);
        ResetUIScale ();
    }
		
    void OnGUI () {
        Utilities.Update ();
        // Setting GUI.matrix first makes every rectangle that follows, the minimap's included, use
        // the scaled coordinates.
        GUI.matrix = guiMatrix;

        GUI.BeginGroup(backgroundRectangle, background);

        float offsetX = 10;

        Rect musicPos = new Rect (offsetX, 0, 32, 32);
        if (UserOptions.musicOn) {
            if (GUI.Button (musicPos, musicOn, smallButton))
                UserOptions.SetMusic (false);
        } else {
            if (GUI.Button (musicPos, musicOff, smallButton))
                UserOptions.SetMusic (true);
        }

        Rect disconnectRectangle = new Rect (50, 0, 90, 32);
            if (GUI.Button (disconnectRectangle, "Disconnect", smallButton))
            Network.Disconnect (200);

        // The scripts are looked up only in SetOwner, so these reads assume the owner carries all
        // three components.
        if (owner != null) {
            //health
            float healthPercentage = (float)healthScript.currentHealth/healthScript.maxHealth;
            healthBar.Draw (healthPercentage, barStyle);

            //sprint
            float sprintDelta = (shipmovement.nextSprintTime - Time.time)/shipmovement.sprintCoolDown;
            float percentage = 1 - sprintDelta;
            sprintBar.Draw (percentage, barStyle);

            //load
            float reloadDelta = (weaponScript.nextTimeToFire - Time.time)/weaponScript.rateOfFire;
            percentage = 1 - reloadDelta;
            reloadBar.Draw (percentage, barStyle);

        }

        GUI.EndGroup();

        // The minimap is drawn after EndGroup, so its rect is placed against the whole scaled
        // screen rather than the background group.
        if (owner != null) {
            minimap.Draw(owner);
        }
    }

}
