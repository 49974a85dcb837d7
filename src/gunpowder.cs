using System.Collections.Generic;
using UnityEngine;

// The base of a spec class: run() declares its tests in describe and context blocks, runTests() runs them.
public abstract class gunpowder
{
    internal class block
    {
        public block parent;
        public string path = "";
        public List<System.Delegate> hooks = new List<System.Delegate>();
    }

    public class test
    {
        internal block block;
        internal System.Delegate body;
        public string name;
        // Why the test failed, or null when it passed.
        public string failure;
    }

    block current = new block();
    List<test> tests = new List<test>();
    List<Matcher> expectations = new List<Matcher>();

    public abstract void run();

    // The body runs at once, so what it declares belongs to this block.
    public void describe(string name, System.Delegate body)
    {
        block outer = current;
        current = new block { parent = outer, path = outer.path + name + " " };
        try
        {
            body.DynamicInvoke();
        }
        finally
        {
            current = outer;
        }
    }

    public void context(string name, System.Delegate body)
    {
        describe(name, body);
    }

    public void it(string name, System.Delegate body)
    {
        tests.Add(new test { block = current, body = body, name = current.path + name });
    }

    public void beforeEach(System.Delegate hook)
    {
        current.hooks.Add(hook);
    }

    public void loadScene(string name)
    {
        Application.LoadLevel(name);
    }

    public Selector _(string name)
    {
        return new Selector(GameObject.Find(name));
    }

    public Matcher expect(object actual)
    {
        Matcher matcher = match(actual);
        expectations.Add(matcher);
        return matcher;
    }

    public Matcher match(object actual)
    {
        return new Matcher(actual);
    }

    // Runs the declared tests in order, each after the hooks of its blocks, outer blocks first.
    public List<test> runTests()
    {
        foreach (test test in tests)
        {
            expectations.Clear();
            try
            {
                runHooks(test.block);
                test.body.DynamicInvoke();
                Matcher failed = expectations.Find(delegate(Matcher matcher) { return !matcher.passed; });
                test.failure = failed == null ? null : failed.message;
            }
            catch (System.Exception e)
            {
                System.Exception thrown = e.InnerException ?? e;
                test.failure = "threw " + thrown.GetType().Name + ": " + thrown.Message;
            }
        }
        return tests;
    }

    void runHooks(block block)
    {
        if (block == null) return;
        runHooks(block.parent);
        foreach (System.Delegate hook in block.hooks) hook.DynamicInvoke();
    }
}
