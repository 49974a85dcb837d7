/*
 * Self-test suite for the gunpowder spec framework. run() builds nested describe, context and it
 * blocks from inherited helpers, covering the _ selector, its moveTo action, each matcher tested
 * here, scene resetting and beforeEach ordering. A top-level beforeEach reloads the scene named
 * test, where the selector finds the box and ball objects by name. Matcher tests wrap a check in
 * match(...) and assert its outcome with toPass or toFail, so each matcher and its not() form is
 * tried both ways. Several groups depend on specs running in declaration order and on state
 * carried between them.
 */
using UnityEngine;

[System.Serializable]
public class specs : gunpowder
{
    public override void run()
    {
        describe("gunpowder", (System.Action)delegate()
        {
            beforeEach((System.Action)delegate()
            {
                // Every spec in the suite starts from a freshly loaded test scene, so earlier
                // specs' moves and renderer changes should not carry over; the resetting group
                // below depends on this.
                loadScene("test");
            });

            describe("selector", (System.Action)delegate()
            {
                it("can find the game object", (System.Action)delegate()
                {
                    // Compares the selector's result for box with the object Unity's own name
                    // lookup returns.
                    expect(_("box")).toEqual(GameObject.Find("box"));
                });

                describe("actions", (System.Action)delegate()
                {
                    describe("moveTo", (System.Action)delegate()
                    {
                        it ("moves the object to the correct location", (System.Action)delegate () {
                            // All three coordinates differ from one another, so a swapped axis
                            // would fail one of the checks below.
                            _("ball").moveTo(0, 3, 2);
                            expect(_("ball").getGameObject().transform.position.x).toEqual(0);
                            expect(_("ball").getGameObject().transform.position.y).toEqual(3);
                            expect(_("ball").getGameObject().transform.position.z).toEqual(2);
                        });
                    });
                });
            });

            describe("matchers", (System.Action)delegate()
            {

                describe("toBeTruthy", (System.Action)delegate()
                {
                    it("is true", (System.Action)delegate()
                    {
                        // Passing false must make the matcher fail. The check is expected to fail
                        // here rather than failing the spec itself.
                        expect(match(true).toBeTruthy()).toPass();
                        expect(match(false).toBeTruthy()).toFail();
                    });
                    it("is not true", (System.Action)delegate()
                    {
                        // not() inverts the matcher, so false now passes and true fails.
                        expect(match(false).not().toBeTruthy()).toPass();
                        expect(match(true).not().toBeTruthy()).toFail();

                    });
                });

                describe("toBeFalsy", (System.Action)delegate()
                {
                    it("is false", (System.Action)delegate()
                    {
                        expect(match(false).toBeFalsy()).toPass();
                        expect(match(true).toBeFalsy()).toFail();
                    });
                    it("is not false", (System.Action)delegate()
                    {
                        expect(match(true).not().toBeFalsy()).toPass();
                        expect(match(false).not().toBeFalsy()).toFail();

                    });
                });

                describe("toEqual", (System.Action)delegate()
                {
                    it("equals", (System.Action)delegate()
                    {
                        expect(match(1).toEqual(1)).toPass();
                        // 1 against 3 shows toEqual compares values, not merely that a value is
                        // present.
                        expect(match(1).toEqual(3)).toFail();
                    });
                    it("does not equal", (System.Action)delegate()
                    {
                        expect(match(3).not().toEqual(1)).toPass();
                        expect(match(1).not().toEqual(1)).toFail();
                    });
                });

                describe("toHavePosition", (System.Action)delegate()
                {
                    it("has the correct position", (System.Action)delegate()
                    {
                        GameObject box = _("box").getGameObject();
                        // The position is set directly on the transform. The failing check uses
                        // the same numbers reversed, (3, 2, 1), so the matcher must compare per
                        // axis and not, say, as a set or a sum.
                        box.transform.position = new Vector3(1, 2, 3);
                        expect(match(_("box")).toHavePosition(1, 2, 3)).toPass();
                        expect(match(_("box")).toHavePosition(3, 2, 1)).toFail();
                    });

                    it("does not have the correct position", (System.Action)delegate()
                    {
                        GameObject box = _("box").getGameObject();
                        box.transform.position = new Vector3(1, 2, 3);
                        expect(match(_("box")).not().toHavePosition(3, 2, 1)).toPass();
                        expect(match(_("box")).not().toHavePosition(1, 2, 3)).toFail();
                    });
                });

                describe("toBeVisible", (System.Action)delegate()
                {
                    it("is visible", (System.Action)delegate()
                    {
                        GameObject ball = _("ball").getGameObject();
                        // Visibility in these specs is changed only through the renderer's enabled
                        // flag, so toBeVisible and toBeHidden are tested against that flag alone.
                        ball.renderer.enabled = true;
                        expect(match(_("ball")).toBeVisible()).toPass();

                        bool notVisible = false;
                        // The object is fetched again after the first assertion, then hidden, so
                        // one spec covers both outcomes.
                        ball = _("ball").getGameObject();
                        ball.renderer.enabled = notVisible;
                        expect(match(_("ball")).toBeVisible()).toFail();
                    });
                    it("is not visible", (System.Action)delegate()
                    {
                        bool notVisible = false;
                        GameObject ball = _("ball").getGameObject();
                        ball.renderer.enabled = notVisible;
                        expect(match(_("ball")).not().toBeVisible()).toPass();

                        bool visible = true;
                        ball = _("ball").getGameObject();
                        ball.renderer.enabled = visible;
                        expect(match(_("ball")).not().toBeVisible()).toFail();

                    });
                });

                describe("toBeHidden", (System.Action)delegate()
                {

                    it("is hidden", (System.Action)delegate()
                    {
                        bool notVisible = false;
                        GameObject box = _("box").getGameObject();
                        box.renderer.enabled = notVisible;
                        // toBeHidden is tested as the mirror of toBeVisible: a disabled renderer
                        // passes and an enabled one fails.
                        expect(match(_("box")).toBeHidden()).toPass();

                        bool visible = true;
                        box = _("box").getGameObject();
                        box.renderer.enabled = visible;
                        expect(match(_("box")).toBeHidden()).toFail();
                    });
                    it("is not hidden", (System.Action)delegate()
                    {

                        bool visible = true;
                        GameObject box = _("box").getGameObject();
                        box.renderer.enabled = visible;
                        // With not(), an enabled renderer passes and a disabled one must fail.
                        expect(match(_("box")).not().toBeHidden()).toPass();

                        bool notVisible = false;
                        box = _("box").getGameObject();
                        box.renderer.enabled = notVisible;
                        expect(match(_("box")).not().toBeHidden()).toFail();

                    });
                });
                
            });
            describe("resetting the scene", (System.Action)delegate()
            {
                context("a test finishes", (System.Action)delegate()
                {
                    // These positions are read when the context body runs, while the suite is
                    // being declared, before either spec below executes.
                    var initialBoxPosition = _("box").getGameObject().transform.position;
                    var initialBallPosition = _("ball").getGameObject().transform.position;
                    
                    it("moves the objects", (System.Action)delegate()
                    {
                        // Moves both objects away. The next spec then checks that the move did not
                        // persist.
                        _("box").moveTo(5, 5, 5);
                        _("ball").moveTo(3, 3, 3);
                    });
                    it("resets the objects", (System.Action)delegate()
                    {
                        // Passes only if the scene reload between specs restored the positions
                        // captured above. It uses expect directly on the selector rather than
                        // match, so a mismatch fails the spec.
                        expect(_("box")).toHavePosition(initialBoxPosition.x, initialBoxPosition.y, initialBoxPosition.z);
                        expect(_("ball")).toHavePosition(initialBallPosition.x, initialBallPosition.y, initialBallPosition.z);
                    });
                });

            });
            describe("beforeEach", (System.Action)delegate()
            {
                // Shared counter captured by every closure in this group. Nothing resets it, so
                // each spec sees the value left by the previous one.
                int number = 0;

                // The post-increment's returned value is not used by any expectation. Only the
                // change to number matters.
                beforeEach((System.Func<int>)delegate()
                {
                    return number++;
                });

                it("increments the number", (System.Func<Matcher>)delegate()
                {
                    // First spec: the outer beforeEach raises number from 0 to 1.
                    return expect(number).toEqual(1);
                });

                describe("nested beforeEach", (System.Action)delegate()
                {
                    beforeEach((System.Func<int>)delegate()
                    {
                        return number--;
                    });

                    it("increments and decrements the number", (System.Func<Matcher>)delegate()
                    {
                        // Outer beforeEach raises number from 1 to 2, then this group's beforeEach
                        // lowers it back to 1.
                        return expect(number).toEqual(1);
                    });

                    describe("another nested beforeEach", (System.Action)delegate()
                    {
                        beforeEach((System.Func<int>)delegate()
                        {
                            return number--;
                        });
                        it("increments and double decrements the number", (System.Func<Matcher>)delegate()
                        {
                            // 1 becomes 2 from the outer hook, then 1 and 0 from the two nested
                            // decrements, showing hooks run from outermost to innermost.
                            return expect(number).toEqual(0);
                        });
                    });
                });
                context("another nested beforeEach", (System.Action)delegate()
                {
                    beforeEach((System.Func<int>)delegate()
                    {
                        return number++;
                    });

                    it("double increments the number", (System.Func<Matcher>)delegate()
                    {
                        // The outer hook raises number from 0 to 1, and this context's hook raises
                        // it to 2. The decrementing hooks above do not apply here.
                        return expect(number).toEqual(2);
                    });
                });

                it("increments the number again", (System.Func<Matcher>)delegate()
                {
                    // Only the outer hook applies, taking number from 2 to 3. This holds only if
                    // specs run in the order declared.
                    return expect(number).toEqual(3);
                });
            });
        });
    }
}
