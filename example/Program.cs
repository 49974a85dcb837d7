using UnityEngine;

// Plays Unity's part: registers the "test" level, opens it as Unity opens the scene, and starts the runner.
Application.levels["test"] = delegate()
{
    new GameObject("box").transform.position = new Vector3(1, 0, 0);
    new GameObject("ball").transform.position = new Vector3(0, 1, 4);
};
Application.LoadLevel("test");
new Runner().Start();
