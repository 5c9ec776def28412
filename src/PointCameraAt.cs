/*
 * Pans this transform from the origin toward a target and back while zooming the main camera.
 * SetObject starts a zoom-in; ZoomIn grows step over about 0.25 s and shrinks orthographicSize
 * from 5.95 toward 4, then schedules ZoomingOut after a random delay; ZoomOut reverses both and
 * clears the target.
 */
using UnityEngine;

public class PointCameraAt : MonoBehaviour
{
    public Transform PointAt;
    public float speed;
    public float step;
    public float distance;
    public enum State { None, ZoomingIn, ZoomingOut };
    bool start;
    public State currentState;
    public void SetObject(GameObject _PointAt)
    {
        PointAt = _PointAt.transform;
        // Calls still pending from the last zoom-in would cut this one short.
        CancelInvoke();
        currentState = State.ZoomingIn;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (PointAt!=null) {
            if (currentState == State.ZoomingIn)
            {
                this.ZoomIn();
            }
            else if (currentState == State.ZoomingOut)
            {
                this.ZoomOut();
            }
        }
    }

    void ZoomIn()
    {
        // Aims at 0.4 of the object's x and y, e.g. (5, 2.5) gives (2, 1); z is kept.
        Vector3 Target = new Vector3(PointAt.position.x*0.4f, PointAt.position.y*0.4f, PointAt.position.z);
        distance = Vector3.Distance(Vector3.zero, Target);
        if (step < distance)
        {
            step += (Time.deltaTime / 0.25f) * distance;
            if (Camera.main.orthographicSize > 4f)
            {
                // Size maps step 0 to 5.95 and step equal to distance to 4; halfway gives 4.975.
                Camera.main.orthographicSize = 5.95f - 1.95f * step / distance;
            }
        }
        else
        {
            // Runs every frame at the target, queuing several calls; the first one to fire
            // switches state.
            this.Invoke("ChangeStateToZoomingOut", Random.Range(0.8f, 1.5f));
        }
        transform.position = Vector3.MoveTowards(Vector3.zero, Target, step);
    }

    void ChangeStateToZoomingOut()
    {
        currentState = State.ZoomingOut;
    }

    void ZoomOut()
    {
        Vector3 Target = new Vector3(PointAt.position.x*0.4f, PointAt.position.y*0.4f, PointAt.position.z);
        distance = Vector3.Distance(Vector3.zero, Target);
        step -= (Time.deltaTime / 0.25f) * distance;
        transform.position = Vector3.MoveTowards(Vector3.zero, Target, step);
        if (Camera.main.orthographicSize < 5.95)
        {
            // If step falls below 0, size exceeds 5.95 and the next frame's else branch resets
            // everything.
            Camera.main.orthographicSize = 5.95f - 1.95f * step / distance;
        }
        else
        {
            currentState = State.None;
            step = 0f;
            distance = 0f;
            this.PointAt = null;
            Camera.main.orthographicSize = 5.95f;
            
        }
    }
}
