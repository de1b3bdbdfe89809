// Stand-in for the Unity engine: the members these scripts call, and the small loop (Engine) that the example drives in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		bool active=true;
		internal List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject{ get{ return this; } }

		public bool activeSelf{ get{ return active; } }

		public bool activeInHierarchy{ get{ return active&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){ active=value; }

		/// <summary>
		/// Awake is deferred to the next Engine.Frame in this stub, whereas Unity calls Awake on a
		/// new component of an active object inside AddComponent itself.
		/// </summary>
		public T AddComponent<T>() where T:Component,new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T:Component
		{
			foreach(Component component in components){
				if(component is T found) return found;
			}
			return null;
		}

		/// <summary>
		/// A component without the named method is skipped silently here; Unity's SendMessage by
		/// default requires a receiver and logs an error when no component has the method.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(Component component in components.ToArray()){
				Engine.Call(component,methodName);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform{ get{ return gameObject.transform; } }
		public string name{ get{ return gameObject.name; } }
		public T GetComponent<T>() where T:Component{ return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour:Component
	{
		public void Invoke(string methodName,float time)
		{
			Engine.invokes.Add(new Engine.Invocation(this,methodName,Time.time+time));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}

	public class Transform:Component
	{
		Transform parentTransform;
		internal List<Transform> children=new List<Transform>();

		public Transform parent{ get{ return parentTransform; } set{ SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			if(parentTransform!=null) parentTransform.children.Remove(this);
			parentTransform=newParent;
			if(newParent!=null) newParent.children.Add(this);
		}

		public Transform Find(string path)
		{
			Transform found=this;
			foreach(string part in path.Split('/')){
				found=found.children.Find(child=>child.name==part);
				if(found==null) return null;
			}
			return found;
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		public bool allowSceneActivation=true;
		internal int level;
	}

	public static class Time
	{
		public static float time{ get; internal set; }
		public static float timeScale=1.0f;
		public static float deltaTime{ get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel{ get{ return Engine.loadedLevel; } }

		public static void LoadLevel(int index){ Engine.pendingLevel=index; }

		public static AsyncOperation LoadLevelAsync(string sceneName)
		{
			Engine.loading=new AsyncOperation{ level=Engine.IndexOf(sceneName) };
			return Engine.loading;
		}
	}

	public static class Debug
	{
		public static void Log(object message){ Console.WriteLine(message); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r,float g,float b,float a){ this.r=r; this.g=g; this.b=b; this.a=a; }
		public static Color green{ get{ return new Color(0,1,0,1); } }
		public static Color red{ get{ return new Color(1,0,0,1); } }
		public static Color gray{ get{ return new Color(0.5f,0.5f,0.5f,1); } }
		public override string ToString(){ return "RGBA("+r.ToString("0.00")+", "+g.ToString("0.00")+", "+b.ToString("0.00")+", "+a.ToString("0.00")+")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x,float y){ this.x=x; this.y=y; }
	}

	public static class Random
	{
		static System.Random random=new System.Random();
		public static int Range(int min,int max){ return random.Next(min,max); }
	}

	/// <summary>
	/// Values live only in this process's dictionary and are never written to disk, unlike Unity's
	/// PlayerPrefs, which keeps them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string,object> prefs=new Dictionary<string,object>();
		public static int GetInt(string key,int defaultValue=0){ return prefs.TryGetValue(key,out object value)?(int)value:defaultValue; }
		public static void SetInt(string key,int value){ prefs[key]=value; }
		public static float GetFloat(string key,float defaultValue=0){ return prefs.TryGetValue(key,out object value)?(float)value:defaultValue; }
		public static void SetFloat(string key,float value){ prefs[key]=value; }
		public static void DeleteAll(){ prefs.Clear(); }
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource:Component
	{
		public void PlayOneShot(AudioClip clip){ Console.WriteLine("sound: "+clip.name); }
	}

	// Not a Unity API: the stand-in's own loop. Scenes are registered by build index and name, each with a builder.
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target; public string method; public float time;
			public Invocation(MonoBehaviour target,string method,float time){ this.target=target; this.method=method; this.time=time; }
		}

		static Dictionary<int,KeyValuePair<string,Action>> scenes=new Dictionary<int,KeyValuePair<string,Action>>();
		public static List<GameObject> objects=new List<GameObject>();
		internal static List<Invocation> invokes=new List<Invocation>();
		internal static List<IEnumerator> coroutines=new List<IEnumerator>();
		internal static AsyncOperation loading;
		internal static int pendingLevel=-1;
		internal static int loadedLevel;

		public static void AddScene(int index,string sceneName,Action build){ scenes[index]=new KeyValuePair<string,Action>(sceneName,build); }

		internal static int IndexOf(string sceneName)
		{
			foreach(var scene in scenes){
				if(scene.Value.Key==sceneName) return scene.Key;
			}
			throw new ArgumentException("No scene named "+sceneName);
		}

		// Drops the current scene's objects and builds the scene at that build index.
		public static void Load(int index)
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear();
			loading=null; pendingLevel=-1;
			loadedLevel=index;
			Console.WriteLine("scene: "+scenes[index].Key);
			scenes[index].Value();
		}

		public static void Frame(float deltaTime)
		{
			// deltaTime is set to the raw frame step even when timeScale is 0, whereas Unity's
			// Time.deltaTime is scaled by timeScale.
			Time.deltaTime=deltaTime;
			Time.time+=deltaTime*Time.timeScale;
			if(loading!=null){
				if(!loading.allowSceneActivation){
					loading.progress=Math.Min(0.9f,loading.progress+0.3f);
				}else{
					loading.progress=1; loading.isDone=true;
					pendingLevel=loading.level; loading=null;
				}
			}
			if(pendingLevel>=0){
				int level=pendingLevel;
				pendingLevel=-1;
				Load(level);
			}
			List<Component> active=new List<Component>();
			foreach(GameObject go in objects.ToArray()){
				if(go.activeInHierarchy) active.AddRange(go.components);
			}
			foreach(Component c in active){ if(!c.awoken){ c.awoken=true; Call(c,"Awake"); } }
			foreach(Component c in active){ if(!c.started){ c.started=true; Call(c,"Start"); } }
			foreach(Invocation due in invokes.FindAll(call=>call.time<=Time.time)){
				if(invokes.Remove(due)) Call(due.target,due.method);
			}
			foreach(IEnumerator routine in coroutines.ToArray()){
				if(routine.Current is AsyncOperation op&&!op.isDone) continue;
				if(!routine.MoveNext()) coroutines.Remove(routine);
			}
			foreach(Component c in active){ Call(c,"Update"); }
			foreach(Component c in active){ Call(c,"OnGUI"); }
		}

		// Unity calls these methods by name, private ones too.
		internal static void Call(Component target,string methodName)
		{
			MethodInfo method=target.GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic,null,Type.EmptyTypes,null);
			if(method==null) return;
			try{ method.Invoke(target,null); }
			catch(TargetInvocationException e){ System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene(){ return new Scene{ buildIndex=Engine.loadedLevel }; }
	}
}
