// Stand-in for the Unity engine, not a rebuild. This file: scripts, their lifecycle as the engine
// runs it (found by method name, private ones too), coroutines, invokes and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                MonoBehaviour script = this as MonoBehaviour;
                if (script != null)
                {
                    if (value)
                        script.Activate();
                    else
                        script.Deactivate();
                }
            }
        }
    }

    /// <summary>
    /// Awake and OnEnable run when the script's object becomes active, OnDisable when it is hidden
    /// or the script disabled, Start before its first frame. A script's exception is printed and
    /// the game goes on, as in the engine's console.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        internal void Activate()
        {
            if (destroyed || !gameObject.activeInHierarchy)
                return;
            if (!awoken)
            {
                awoken = true;
                Call("Awake", null);
            }
            if (enabled && !live && gameObject.activeInHierarchy)
            {
                live = true;
                Call("OnEnable", null);
                if (!started)
                    Time.starting.Add(this);
            }
        }

        internal void Deactivate()
        {
            if (!gameObject.activeInHierarchy)
                StopAllCoroutines();
            if (!live)
                return;
            live = false;
            Call("OnDisable", null);
        }

        /// <summary>
        /// Runs this script's method of that name, if it has one, with value when it takes one.
        /// </summary>
        internal bool Call(string methodName, object value)
        {
            MethodInfo[] methods = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length == (value == null ? 0 : 1)).ToArray();
            if (methods.Length == 0)
                return false;
            MethodInfo method = methods[0];
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] arguments = parameters.Length == 0 ? new object[0] : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
                IEnumerator routine = method.Invoke(method.IsStatic ? null : this, arguments) as IEnumerator;
                if (routine != null)
                    StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Report(e, methodName);
            }
            return true;
        }

        internal void Report(Exception e, string methodName)
        {
            if (e is TargetInvocationException)
                e = e.InnerException;
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + GetType().Name + "." + methodName + ")");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Console.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            Time.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Time.coroutines.Where(c => c.owner == this).ToList())
                Time.coroutines.Remove(coroutine);
        }

        /// <summary>
        /// Calls the method after time seconds, then every repeatRate seconds of game time, until
        /// cancelled; hiding the object does not stop it.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Time.invokes.Add(new Time.Invocation { owner = this, methodName = methodName, next = Time.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Time.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        double resumeAt;
        Func<bool> condition;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return condition != null ? condition() : Time.now >= resumeAt - 1e-6; }
        }

        /// <summary>
        /// Runs the routine to its next yield; it ends when the routine does or throws.
        /// </summary>
        internal void Step()
        {
            try
            {
                if (!routine.MoveNext())
                {
                    Time.coroutines.Remove(this);
                    return;
                }
            }
            catch (Exception e)
            {
                owner.Report(e, "coroutine");
                Time.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeAt = Time.now + (wait != null ? wait.seconds : 0);
            WaitUntil until = routine.Current as WaitUntil;
            condition = until != null ? until.predicate : null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Game time. The engine's player runs frames by itself; here the host lets time pass.
    /// </summary>
    public static class Time
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal double next;
            internal float rate;
        }

        const double frame = 0.02;
        internal static double now;
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        /// <summary>
        /// The host's call: lets seconds of game time pass, in frames of 0.02 s, one at least. Each
        /// frame runs the Start of new scripts, the due invokes, then the coroutines.
        /// </summary>
        public static void Pass(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / frame - 1e-3));
            for (int f = 0; f < frames; f++)
            {
                now += frame;
                Input.NextFrame();
                foreach (MonoBehaviour script in starting.ToList())
                {
                    if (script.destroyed || script.started)
                        starting.Remove(script);
                    else if (script.live)
                    {
                        starting.Remove(script);
                        script.started = true;
                        script.Call("Start", null);
                    }
                }
                foreach (Invocation invocation in invokes.ToList())
                {
                    if (invocation.owner.destroyed)
                        invokes.Remove(invocation);
                    else if (invokes.Contains(invocation) && now >= invocation.next - 1e-6)
                    {
                        invocation.next += invocation.rate;
                        invocation.owner.Call(invocation.methodName, null);
                    }
                }
                foreach (Coroutine coroutine in coroutines.ToList())
                {
                    if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                        coroutines.Remove(coroutine);
                    else if (coroutines.Contains(coroutine) && coroutine.Ready)
                        coroutine.Step();
                }
                ParticleSystem.Simulate((float)frame);
            }
        }
    }
}
