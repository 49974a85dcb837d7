using UnityEngine;

// Runs every spec class of this assembly when Unity starts the scene, and logs each test and the totals.
public class Runner : MonoBehaviour
{
    public void Start()
    {
        int passed = 0, failed = 0;
        foreach (System.Type type in typeof(gunpowder).Assembly.GetTypes())
        {
            if (type.IsAbstract || !type.IsSubclassOf(typeof(gunpowder))) continue;
            gunpowder spec = (gunpowder)System.Activator.CreateInstance(type);
            spec.run();
            foreach (gunpowder.test test in spec.runTests())
            {
                if (test.failure == null)
                {
                    passed++;
                    Debug.Log(test.name + ": passed");
                }
                else
                {
                    failed++;
                    Debug.Log(test.name + ": failed: " + test.failure);
                }
            }
        }
        Debug.Log(passed + " passed, " + failed + " failed");
    }
}
