/*
 * Records whether a chain of checks on one value holds, for a spec to read after its body runs.
 * Each check hands its result and wording to check(), which clears passed on a miss and writes the
 * message. Nothing sets passed back to true, so one miss fails the whole chain, and a second not()
 * flips negated back.
 */
using UnityEngine;

// Checks a value; each check returns the Matcher, and not() inverts the checks after it.
public class Matcher
{
    object actual;
    bool negated;
    internal bool passed = true;
    internal string message;

    public Matcher(object actual)
    {
        // A Selector stands for its game object.
        this.actual = actual is Selector ? ((Selector)actual).getGameObject() : actual;
    }

    Matcher check(bool result, string expected)
    {
        // A plain check misses on false and a negated one on true, so expect(2).not().toEqual(2)
        // gives "expected 2 not to equal 2".
        if (result == negated)
        {
            passed = false;
            message = "expected " + actual + (negated ? " not " : " ") + expected;
        }
        return this;
    }

    static bool number(object value)
    {
        System.TypeCode code = value == null ? System.TypeCode.Empty : System.Type.GetTypeCode(value.GetType());
        // Boolean and Char lie outside this range of type codes, and null maps to Empty, so none
        // of them counts as a number.
        return code >= System.TypeCode.SByte && code <= System.TypeCode.Decimal;
    }

    bool truthy()
    {
        // Only null and boolean false are falsy, so 0 and "" are truthy.
        return actual != null && !false.Equals(actual);
    }

    public Matcher not()
    {
        negated = !negated;
        return this;
    }

    // Numbers of different types compare by value.
    public Matcher toEqual(object expected)
    {
        // With 1 and 1.0 both sides become 1.0 and pass, where Equals would fail on the differing
        // types.
        bool equal = number(actual) && number(expected)
            ? System.Convert.ToDouble(actual) == System.Convert.ToDouble(expected)
            : Equals(actual, expected);
        return check(equal, "to equal " + expected);
    }

    public Matcher toBeTruthy()
    {
        return check(truthy(), "to be truthy");
    }

    public Matcher toBeFalsy()
    {
        return check(!truthy(), "to be falsy");
    }

    public Matcher toHavePosition(float x, float y, float z)
    {
        Vector3 position = ((GameObject)actual).transform.position;
        return check(position.x == x && position.y == y && position.z == z, "to have position " + x + ", " + y + ", " + z);
    }

    // Visibility is driven only by renderer.enabled.
    public Matcher toBeVisible()
    {
        return check(((GameObject)actual).renderer.enabled, "to be visible");
    }

    public Matcher toBeHidden()
    {
        return check(!((GameObject)actual).renderer.enabled, "to be hidden");
    }

    public Matcher toPass()
    {
        return check(((Matcher)actual).passed, "to pass");
    }

    public Matcher toFail()
    {
        return check(!((Matcher)actual).passed, "to fail");
    }
}
