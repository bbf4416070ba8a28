using UnityEngine;

//This script scrolls a game object vertically and wraps it within the bounds
public class Background : MonoBehaviour
{
    Vector3 speed = new Vector3(0, -1, 0);
    Vector3 bounds = new Vector2(0, 30);
    Vector3 currentPosition = Vector3.zero;
    
    public void Start()
    {
        // Tracks position separately so the wrap below works on an unbounded running value.
        currentPosition = this.gameObject.transform.position;
    }
    
    /// <summary>
    /// With speed -1 and bound 30, y scrolls down one unit per second and jumps back, e.g. -0.5
    /// becomes 29.5; x and z are forced to 0.
    /// </summary>
    public void Update()
    {
     
        //advance the current position
        currentPosition = currentPosition + speed * Time.deltaTime;
       
        //place the object at the current height, wrapped within the bounds
        transform.position = new Vector3(0, Mathf.Repeat(currentPosition.y, bounds.y), 0);
    
    }
}
