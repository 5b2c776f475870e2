// Stand-in for Zenject: [Inject] fields, the signal bus, and a scene context that runs the
// installers on its object and injects every MonoBehaviour of its scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Only fields take this attribute in this stub, while Zenject's [Inject] can also go on
    /// constructors, methods, properties and parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute { }

    public class SignalBus
    {
        internal readonly Dictionary<Type, List<Delegate>> declared = new();

        public void Subscribe<T>(Action<T> callback) => Handlers(typeof(T)).Add(callback);
        public void Fire<T>() where T : new() => Fire(new T());
        public void Fire<T>(T signal)
        {
            foreach (Action<T> handler in Handlers(typeof(T)).ToArray()) handler(signal);
        }

        List<Delegate> Handlers(Type type) => declared.TryGetValue(type, out var handlers)
            ? handlers : throw new InvalidOperationException("Signal " + type.Name + " was not declared");
    }

    public class DiContainer
    {
        internal readonly Dictionary<Type, object> bindings = new();

        public void DeclareSignal<T>() => ((SignalBus)bindings[typeof(SignalBus)]).declared[typeof(T)] = new List<Delegate>();

        public void Inject(object target)
        {
            foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.IsDefined(typeof(InjectAttribute))) field.SetValue(target, bindings[field.FieldType]);
        }
    }

    public static class SignalBusInstaller
    {
        public static void Install(DiContainer container) => container.bindings[typeof(SignalBus)] = new SignalBus();
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public DiContainer Container { get; internal set; }
        public abstract void InstallBindings();
    }

    public class SceneContext : MonoBehaviour
    {
        void Awake()
        {
            var container = new DiContainer();
            foreach (var installer in gameObject.components.OfType<MonoInstaller>())
            {
                installer.Container = container;
                installer.InstallBindings();
            }
            foreach (var behaviour in FindObjectsOfType<MonoBehaviour>()) container.Inject(behaviour);
        }
    }
}
