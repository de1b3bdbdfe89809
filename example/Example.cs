/*
 * Reads commands from standard input, one per line, and plays them against the scenes that Scenes
 * builds. Start registers the scenes, loads build index 0 and runs one 0.1-second frame; after
 * that, Run handles each line. click, slide and type reach a widget through Find, which matches by
 * name or by a PARENT/NAME path. over sets the round's counters and then opens the result screen.
 * Bad input prints a message, and the loop goes on until standard input ends.
 */
using System;
using UnityEngine;

// Does Unity's part and no more: builds the scenes, runs the frames and takes clicks typed on standard input.
public static class Example
{
	public static void Main()
	{
		Start();
		string line;
		while((line=Console.ReadLine())!=null){
			Run(line);
		}
	}

	public static void Start()
	{
		// Register comes first because Load(0) names a scene that Register adds.
		Scenes.Register();
		Engine.Load(0);
		Engine.Frame(0.1f);
	}

	public static void Run(string line)
	{
		// The cap of three keeps everything after the second word in words[2], so "type Input
		// hello world" sets the label to "hello world".
		string[] words=line.Trim().Split(' ',3,StringSplitOptions.RemoveEmptyEntries);
		if(words.Length==0) return;
		try{
			switch(words[0]){
				case "click":
				{
					GameObject go=Find(words[1]);
					if(go==null) Console.WriteLine("no active object named "+words[1]);
					else{
						go.SendMessage("OnClick");
						Console.WriteLine("clicked "+words[1]+", state "+GameR.gameState);
					}
				}
				break;
				case "slide":
				{
					UISlider slider=Find<UISlider>(words[1]);
					slider.value=float.Parse(words[2]);
					// The value is set first and the handlers run after it, the order UISlider
					// expects from its host.
					foreach(Action change in slider.onChange) change();
				}
				break;
				case "type":
					Find<UILabel>(words[1]).text=words.Length>2?words[2]:"";
					break;
				case "wait":
					// Runs 0.1-second frames while t is below the seconds minus 0.05, a margin
					// that rounds to the nearest frame: "wait 1" runs 10 frames and "wait 0.04"
					// runs none.
					for(float t=0;t<float.Parse(words[1])-0.05f;t+=0.1f) Engine.Frame(0.1f);
					break;
				case "over":
					// over needs up to seven words, so the line is split again without the cap of
					// three.
					Over(words[1],line.Trim().Split(' ',StringSplitOptions.RemoveEmptyEntries));
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command: "+words[0]+" (click, slide, type, wait, over, show)");
					break;
			}
		}catch(IndexOutOfRangeException){
			Console.WriteLine("missing arguments: "+line);
		}catch(Exception e){
			Console.WriteLine("error: "+e.GetType().Name+": "+e.Message);
		}
	}

	// The active object of that name, or of that path's end (PARENT/NAME).
	public static GameObject Find(string path)
	{
		// With several matches, the first active one in Engine.objects wins.
		return Engine.objects.Find(go=>go.activeInHierarchy&&Matches(go,path));
	}

	public static bool Matches(GameObject go,string path)
	{
		string[] parts=path.Split('/');
		Transform t=go.transform;
		// Walks up from the object, checking the path's parts from last to first. A path with more
		// parts than the object has ancestors fails when t becomes null.
		for(int i=parts.Length-1;i>=0;i--,t=t.parent){
			if(t==null||t.name!=parts[i]) return false;
		}
		return true;
	}

	static T Find<T>(string path) where T:Component
	{
		GameObject go=Find(path);
		T component=go==null?null:go.GetComponent<T>();
		// Throws so that Run's general catch prints the message.
		if(component==null) throw new Exception("no active "+typeof(T).Name+" named "+path);
		return component;
	}

	// Stands in for the gameplay's end of a round: over win|lose|timeup KILLS HEADSHOTS HITS SHOTS COINS.
	static void Over(string result,string[] words)
	{
		if(result!="win"&&result!="lose"&&result!="timeup") throw new Exception("over takes win, lose or timeup");
		// words holds the whole line, so words[2] to words[6] are the five counts after the
		// result.
		Scenes.SetCounters(int.Parse(words[2]),int.Parse(words[3]));
		PlayerRManager.player.shoothited=int.Parse(words[4]);
		PlayerRManager.player.shootCount=int.Parse(words[5]);
		GameManagerR.rewardCoins=int.Parse(words[6]);
		GameR.gameManager.bWin=result=="win";
		// timeup passes 1; win and lose pass 0.
		OverUI.overUIScript.ShowGameOver(result=="timeup"?1:0);
	}

	static void Show()
	{
		foreach(GameObject go in Engine.objects){
			if(!go.activeInHierarchy) continue;
			UILabel label=go.GetComponent<UILabel>();
			if(label!=null){
				string path=go.name;
				for(Transform t=go.transform.parent;t!=null;t=t.parent) path=t.name+"/"+path;
				// The colour is printed only when it differs from opaque white, UIWidget's
				// default.
				Console.WriteLine(path+": "+label.text+(label.color.Equals(new Color(1,1,1,1))?"":" "+label.color));
			}
			// Buttons are printed as parent/name, a path that click accepts.
			if(go.GetComponent<UIButton>()!=null) Console.WriteLine("button "+go.transform.parent.name+"/"+go.name);
		}
	}
}
