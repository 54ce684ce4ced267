using UnityEngine;

public class ControlCamera : MonoBehaviour
{
    public Transform Player;//We will use it to check the position of player.
    public float distance;//We will also use it to check the distance between player and camera.
    public float minX, maxX, minY, maxY;
    void Start()
    {
        //We calculate the distance between player and camera, we will use it later.
        distance = Mathf.Abs(Player.transform.position.y - transform.position.y);
    }

    void Update()
    {
        if (collisionPlayer.instance.checkgate)
        {
            //Take current position
            transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + distance, -10);
            Vector3 temp = Player.transform.position;
            //Check condion
            if (temp.x < minX) temp.x = minX;
            if (temp.x > maxX) temp.x = maxX;
            if (temp.y < minY) temp.y = minY;
            if (temp.y > maxY) temp.y = maxY;

            //Keep z = -10
            temp.z = -10;

            //Go to them
            transform.position = temp;
        }
    }
}
