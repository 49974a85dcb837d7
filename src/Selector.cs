using UnityEngine;

// The game object that _(name) found, and the actions a spec takes on it.
public class Selector
{
    GameObject gameObject;

    public Selector(GameObject gameObject)
    {
        this.gameObject = gameObject;
    }

    public GameObject getGameObject()
    {
        return gameObject;
    }

    public void moveTo(float x, float y, float z)
    {
        gameObject.transform.position = new Vector3(x, y, z);
    }
}
