using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TextMesh))]
public class RisingText : MonoBehaviour {

    public Color color = Color.white;
    // Without setup the text rises 1 unit per second, and a rate of 0.3 fades alpha from 1 to 0 in
    // about 3.3 s.
    Vector3 crds_delta = new Vector3(0.0f, 1, 0.0f);
    float alpha;
    float life_loss = 0.3f;
    Camera cam;

    // Use this for initialization
    public void setup(int points, float duration, float rise_speed) {
        GetComponent<TextMesh>().text = points.ToString();
        // A duration of 0 makes life_loss infinite, so the text is destroyed on its first frame.
        life_loss = 1.0f / duration;
        crds_delta = new Vector3(0.0f, rise_speed, 0.0f);
    }


    void Start () {
        alpha = 1.0f;
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update () {
        // Update the text position and alpha
        transform.Translate(crds_delta * Time.deltaTime);
        alpha -= Time.deltaTime * life_loss;
        GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b, alpha);

        // Destroy when the text is faded out
        if (alpha <= 0.0f) {
            // Destroy is deferred, so the rest of this Update still runs this frame.
            Destroy(gameObject);
        }

        // Update the rotation to face the camera
        transform.LookAt(cam.transform.position);
        transform.rotation = cam.transform.rotation;
    }
}
