using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty scene with the scripts' shared statics as a new run has them.</summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
        GameController.Coins = 0;
        GameController.AIRace = false;
        GameController.CoinsAwardedTimeBonusMultiplier = 1;
        TextureChanger.color = "red";
        CheckpointController.Position = 1;
        CarController.DestroyCar = false;
        CarAIControl.m_Neuteral = false;
        FramesPerSecond.CountFPS(true);
    }

    /// <summary>
    /// Adds the component to a new object, as the scene would, and gives its unset GameObject and
    /// engine fields (texts, sliders, materials and the like) fresh objects named after the field.
    /// </summary>
    protected static T Make<T>() where T : MonoBehaviour
    {
        T component = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            if (field.GetValue(component) != null || type.Assembly != typeof(GameObject).Assembly) continue;
            UnityEngine.Object value = type == typeof(GameObject) ? new GameObject(field.Name)
                : typeof(Component).IsAssignableFrom(type) ? new GameObject(field.Name).AddComponent(type)
                : typeof(UnityEngine.Object).IsAssignableFrom(type) ? (UnityEngine.Object)Activator.CreateInstance(type) : null;
            if (value == null) continue;
            value.name = field.Name;
            field.SetValue(component, value);
        }
        return component;
    }

    /// <summary>The player's car as the trigger sees it.</summary>
    protected static Collider PlayerCar()
    {
        GameObject car = new GameObject("Car") { tag = "Player" };
        car.AddComponent<Rigidbody>();
        return car.AddComponent<Collider>();
    }

    protected static object Sent(string name, string key) =>
        Host.Events.LastOrDefault(e => e.name == name && e.data.ContainsKey(key)).data?[key];
}
