using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static fields, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    const float Frame = 1 / 60f;

    static void Toque(TouchPhase phase, float x, float y) {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Engine.Step(Frame);
        Input.touches = new Touch[0];
    }

    [Fact]
    public void Walk() {
        GameObject.all.Clear();
        GameObject run = new GameObject("run");
        run.AddComponent<Animator>();
        run.AddComponent<Rigidbody>();
        controlador heroe = run.AddComponent<controlador>();
        foreach (string campo in new[] { "SwipMinX", "SwipMinY" })
            typeof(controlador).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(heroe, 50f);

        Toque(TouchPhase.Began, 100, 300);
        Toque(TouchPhase.Ended, 300, 300);
        for (int i = 0; i < 27; i++) Engine.Step(Frame);
        Assert.Equal(5f, run.transform.position.x);
        for (int i = 0; i < 6; i++) Engine.Step(Frame);
        float x = run.transform.position.x;
        Assert.True(x > 5f);
        Engine.Step(Frame);
        Assert.Equal(x + 0.12f, run.transform.position.x, 4);
        Assert.Equal(90f, run.transform.rotation.eulerAngles.y);
    }
}
