/*
 * Draws a radar of the other ships tagged "Player" and of the islands found at setup. Each one is
 * placed by its offset from the owner, divided by scale, around center. SetUp must run before Draw
 * because it records the rect, the indicator size and the island positions. Islands are read once,
 * while ships are searched again on every Draw.
 */
using UnityEngine;

[System.Serializable]
public class Minimap {
    public Texture2D background;
    public Texture2D enemyIndicator;
    public Texture2D islandIndicator;

    private Vector3[] islandPositions;
		
    private Rect rect;
		
    public Vector2 center = new Vector2 ();
		
    private float size;
    private float halfSize;
		
    private float scale = 10;

    /// <summary>
    /// Places the minimap, sizes the indicators from their texture and notes the islands.
    /// </summary>
    public void SetUp(Rect newRect){
        rect = newRect;
        // The indicator size comes only from the enemy texture, so island icons are drawn at that
        // same size.
        size = enemyIndicator.width;
        halfSize = size / 2;
        GameObject[] islands = GameObject.FindGameObjectsWithTag ("SpawnIslandCollision");
        islandPositions = new Vector3[islands.Length];
        for (int i = 0; i < islands.Length; i++) {
            islandPositions [i] = islands [i].transform.position;
        }
    }

    public void Draw(Transform owner){
        Vector3 ownerPosition = owner.position;
					
        GUI.BeginGroup (rect, background);
					
        GameObject[] ships = GameObject.FindGameObjectsWithTag ("Player");
        GameObject ship;
        int i = 0, len = ships.Length;
        for (i = 0; i < len; i++) {
            ship = ships [i];
            // The owner's own ship is skipped by comparing transforms.
            if (ship.transform != owner) {
                DrawPositionIndicator(ownerPosition, ship.transform.position, enemyIndicator);
            }
        }
					
        foreach (Vector3 island in islandPositions) {			
            DrawPositionIndicator(ownerPosition, island, islandIndicator);			
        }
					
        GUI.EndGroup ();
			
    }
		
    void DrawPositionIndicator(Vector3 ownerPosition, Vector3 realPosition, Texture2D indicator){
        Vector3 offset = realPosition - ownerPosition;
				
        // 400000 is a squared distance, so only objects within about 632 world units are drawn.
        if (offset.sqrMagnitude < 400000) {
            Vector3 miniMapPosition = offset / scale;
						
            // Subtracting halfSize centres the icon on center. For example, an enemy 100 units
            // east and 50 north, with scale 10, lands 10 right of and 5 above center.
            Vector2 pos = new Vector2 (center.x - halfSize, center.y - halfSize);
						
            pos.y -= miniMapPosition.z;//i must minus z because the ui is looking down the zy plane
            pos.x += miniMapPosition.x;//i add x
						
            Rect position = new Rect (pos.x, pos.y, size, size);
						
            GUI.DrawTexture(position, indicator);
        }
    }
}
