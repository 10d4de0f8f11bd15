/*
 * Zooms the orthographic camera so that the background sprite's height fills the view.
 */
using UnityEngine;

public class StartSceneArt : MonoBehaviour
{
    public SpriteRenderer background;	// Background for current level

    void Start ()
    {
        if (background != null && background.sprite != null)
        {
            // Orthographic size is half the visible height, so a 10-unit sprite gives 5.
            float spriteHeight = background.sprite.bounds.size.y;

            Debug.Log("sdf " + spriteHeight);

            // Adapt camera zoom
            camera.orthographicSize = spriteHeight * 0.5f;
        }
    }

	void Update () {
	
	}
}
