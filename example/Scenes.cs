/*
 * Registers a builder for each build index. When a scene is built, the builder creates its object
 * tree under "UI Root", adds each screen's script and wires the script's fields, buttons and
 * sliders. Both builders call Common first for the sound and trial-gun objects. Each object is
 * made active or inactive as it is created, and a child of an inactive object is inactive in the
 * hierarchy, so Example.Find reaches it only after a script shows its parent. BuildMap also sets
 * the round's start time and resets the current mode's counters.
 */
using System;
using UnityEngine;

// Builds the menu scene (build index 0, "UI2") and the map scene (1 to 5, "map1" to "map5") with the objects, names and wiring that the screens ask for.
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene(0,"UI2",BuildMenu);
		for(int i=1;i<=5;i++){
			// Map i sits at build index i, which matches MapManager's 1-based curMapIndex; all
			// five maps share one builder.
			Engine.AddScene(i,"map"+i,BuildMap);
		}
	}

	static GameObject Obj(string name,GameObject parent,bool active=true)
	{
		GameObject go=new GameObject(name);
		if(parent!=null) go.transform.SetParent(parent.transform);
		// The object is parented before SetActive, so a false here hides the object and all of its
		// later children.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name,GameObject parent) where T:Component,new()
	{
		return Obj(name,parent).AddComponent<T>();
	}

	static GameObject Button(string name,GameObject parent,Action onClick,bool btnClick=false)
	{
		GameObject go=Obj(name,parent);
		// BtnClick is added before UIButton, so BtnClick.btnname already holds this name when the
		// UIButton's handler runs.
		if(btnClick) go.AddComponent<BtnClick>();
		go.AddComponent<UIButton>().onClick.Add(onClick);
		return go;
	}

	static UISlider Slider(string name,GameObject parent,Action onChange)
	{
		UISlider slider=Add<UISlider>(name,parent);
		if(onChange!=null) slider.onChange.Add(onChange);
		return slider;
	}

	static Transform[] Marks(GameObject parent,string prefix,int count)
	{
		Transform[] marks=new Transform[count];
		// Names run from prefix0 to prefix(count-1); Tab0 to Tab4 for the store's five tabs.
		for(int i=0;i<count;i++) marks[i]=Obj(prefix+i,parent).transform;
		return marks;
	}

	static void Common(GameObject root)
	{
		GameSoundResR sound=Add<GameSoundResR>("Sound",root);
		// The clips carry only names, so each PlayOneShot call gets a named clip.
		sound.audioSource=sound.gameObject.AddComponent<AudioSource>();
		sound.buttonClick=new AudioClip{ name="click" };
		sound.buyBullet=new AudioClip{ name="buy" };
		sound.equip=new AudioClip{ name="equip" };
		sound.win=new AudioClip{ name="win" };
		sound.lost=new AudioClip{ name="lost" };

		TryGun tryGun=Add<TryGun>("TryGunScript",root);
		// TryGunUI starts inactive, so its two buttons are unreachable until TryGun.Show(true,
		// ...).
		tryGun.panel=Obj("TryGunUI",root,false);
		tryGun.gunName=Add<UILabel>("GunName",tryGun.panel);
		Button("TryBtn",tryGun.panel,tryGun.TryBtn);
		Button("CloseBtn",tryGun.panel,tryGun.CloseBtn);
	}

	static void BuildMenu()
	{
		GameObject root=Obj("UI Root",null);
		Common(root);
		StoreFps1 store=Add<StoreFps1>("StoreFps1",root);
		// Every menu and store button gets this one handler. UIButton.current is set just before
		// the call and is what tells the buttons apart.
		Action click=store.OnClick;

		ShowMessage message=Add<ShowMessage>("ShowMessage",root);
		message.label=Add<UILabel>("Message",root);

		MenuFps1 menu=Add<MenuFps1>("MenuFps1",root);
		// Menu starts inactive, and its buttons become clickable only once MenuFps1.ShowMenu
		// activates it.
		menu.menu=Obj("Menu",root,false);
		foreach(string name in new[]{"PlayBtn","weaponBtn","ShopBtn","CoinsBtn","LevelBtn","SettingBtn","rankBtn","ACBtn","Game1","GetFreeCoin","Task"}){
			Button(name,menu.menu,click);
		}
		store.giftObj=Button("TryGun",menu.menu,click);

		MapFps1 worldMap=Add<MapFps1>("MapFps1",root);
		worldMap.panel=Obj("WorldMap",root);

		LevelInfoFps1 levelInfo=Add<LevelInfoFps1>("LevelInfoFps1",root);
		levelInfo.panel=Obj("LevelInfo",root,false);
		Button("StartBtn",levelInfo.panel,levelInfo.StartBtn);

		// Store and all its sections start hidden under this inactive object.
		store.storeFps1=Obj("Store",root,false);
		store.coins=Add<UILabel>("Coins",store.storeFps1);
		Button("ExitBtn",store.storeFps1,click);
		store.selectedTab=Marks(store.storeFps1,"Tab",5);
		store.slider=Slider("Progress",store.storeFps1,null);
		store.slider.gameObject.SetActive(false);

		GameObject wp=store.wpFps1=Obj("Weapons",store.storeFps1);
		store.wpList=new Transform[8];
		for(int i=0;i<8;i++){
			GameObject item=Button("WeaponW"+(i+1),wp,click);
			Add<UILabel>("Name",item);
			Add<UILabel>("Price",Obj("Price",item));
			Add<UISprite>("Sprite",item);
			Obj("lock",item);
			// wpList[i] is WeaponW(i+1): index 0 is WeaponW1, the AK47 in GUNS order.
			store.wpList[i]=item.transform;
		}
		store.wpName=Add<UILabel>("WpName",wp);
		store.power=Add<UILabel>("Power",wp);
		store.frate=Add<UILabel>("FRate",wp);
		store.clips=Add<UILabel>("Clips",wp);
		store.price=Add<UILabel>("ListPrice",wp);
		GameObject model=Obj("Model",wp);
		store.weapon=Add<UISprite>("Weapon",model);
		store.weapon.localSize=new Vector2(256,128);
		store.weapon.atlas=Add<UIAtlas>("Atlas",root);
		// Only "1AK47" has atlas data, the spriteName WeaponR builds for the AK47; GetSprite
		// returns null for every other gun.
		store.weapon.atlas.sprites["1AK47"]=new UISpriteData{ width=512, height=256 };
		foreach(string name in new[]{"ak47","mp5","groza","m16","awp","m249","blt","deagle"}){
			Obj(name,model);
		}
		store.buyBtn=Button("BuyBtn",wp,click);
		Add<UILabel>("Price",store.buyBtn);
		store.watchBtn=Button("Watch",wp,click);
		Add<UILabel>("Label",store.watchBtn);
		store.buyClipBtn=Button("BuyClipBtn",wp,click);
		store.clipPrice=Add<UILabel>("ClipPrice",store.buyClipBtn);
		store.equipBtn=Button("EquipBtn",wp,click);
		store.equip=Obj("Equip",wp);

		store.shopFps1=Obj("Shop",store.storeFps1);
		Button("FreeCoinsBtn",store.shopFps1,click);
		store.wVFreeCoinsBtn=Button("WVFreeCoinsBtn",store.shopFps1,click);

		GameObject set=store.setFps1=Obj("Setting",store.storeFps1);
		store.sensitivity=Slider("Sensitivity",set,store.SensitivityChange);
		store.sensitivityValue=Add<UILabel>("SensitivityValue",set);
		store.smoothSpeedSlider=Slider("SmoothSpeed",set,store.SmoothSpeedChange);
		store.smoothSpeedLabel=Add<UILabel>("SmoothSpeedLabel",set);
		store.defense=Add<UILabel>("Defense",set);
		store.input=Add<UILabel>("Input",set);
		Button("Upgrade",set,click);

		GameObject maps=store.mapFps1=Obj("Maps",store.storeFps1);
		store.maps=new Transform[5];
		for(int i=0;i<5;i++){
			GameObject mission=Button("mission0"+(i+1),maps,click);
			// maps[i] holds mission0(i+1)'s Selected mark, not the button itself.
			store.maps[i]=Obj("Selected",mission).transform;
			Add<UILabel>("Result",Obj("lock COIN",mission));
		}
		store.selectModes=new Transform[3];
		string[] modes={"01CompetitiveBtn","02BreakBombBtn","03RescueHostageBtn"};
		for(int i=0;i<3;i++){
			store.selectModes[i]=Obj("Selected",Button(modes[i],maps,click)).transform;
		}
		store.modeDesc=Add<UILabel>("ModeDesc",maps);
		GameObject level=Obj("Levels",maps);
		store.level=level.transform;
		// Level1 to Level9, each with a number label, a background and three stars.
		for(int i=1;i<=9;i++){
			GameObject slot=Button("Level"+i,level,click);
			Add<UILabel>("Num1",slot);
			Add<UISprite>("Background",slot);
			Obj("Stars1",slot); Obj("Stars2",slot); Obj("Stars3",slot);
		}
		GameObject lr=Obj("LR",maps);
		store.lr=lr.transform;
		Button("PreBtn",lr,click);
		Button("NextBtn",lr,click);
		GameObject ai=Obj("GangsterAndAi",maps);
		store.gangsterAndAiSet=ai.transform;
		Button("Add",ai,click);
		Button("Reduce",ai,click);
		store.eCount=Add<UILabel>("ECount",ai);
		store.eAiSlider=Slider("AI",ai,store.AiSliderChange);
		store.m4a1Obj=Obj("M4A1",maps);
		store.m249Obj=Obj("M249",maps);
		store.allGunsObj=Obj("AllGuns",maps);

		store.rankFps1=Obj("Rank",store.storeFps1);
		store.levelModes=new UILabel[4];
		store.customModes=new UILabel[4];
		store.hostageModes=new UILabel[4];
		for(int i=0;i<4;i++){
			GameObject map=Obj("Map"+(i+1),store.rankFps1);
			store.levelModes[i]=Add<UILabel>("Level",map);
			store.customModes[i]=Add<UILabel>("Competitive",map);
			store.hostageModes[i]=Add<UILabel>("Hostage",map);
			Button("Map1Mode1",map,click);
			Button("Map1Mode2",map,click);
			// All four maps get the same three button names, so "click Map2/Map1Mode1" needs the
			// path to reach the second map's button.
			Button("Map1Mode3",map,click);
		}
	}

	static void BuildMap()
	{
		GameObject root=Obj("UI Root",null);
		Common(root);

		PlayUI play=Add<PlayUI>("PlayUI",root);
		play.recoGun=GUNS.AWP;
		play.play=Obj("Play",root);
		play.radar=Obj("Radar",play.play);
		// One Progress slider, hidden at first, is shared by PauseUI and OverUI.
		UISlider progress=Slider("Progress",root,null);
		progress.gameObject.SetActive(false);

		PauseUI pause=Add<PauseUI>("PauseUI",root);
		Button("PauseBtn",play.play,pause.ShowQPause);
		pause.slider=progress;
		pause.qPause=Obj("QPause",root);
		pause.pause=Obj("Pause",pause.qPause);
		pause.pauseObj=Obj("PauseObj",pause.qPause);
		pause.ts=pause.pauseObj.AddComponent<TweenScale>();
		pause.sensitivity=Slider("Sensitivity",pause.pauseObj,pause.SensitivityChange);
		pause.sensitivityValue=Add<UILabel>("SensitivityValue",pause.pauseObj);
		pause.smoothSpeedSlider=Slider("SmoothSpeed",pause.pauseObj,pause.SmoothSpeedChange);
		pause.smoothSpeedLabel=Add<UILabel>("SmoothSpeedLabel",pause.pauseObj);
		foreach(string name in new[]{"Resume","Exit","GetFreeCoin"}){
			// These buttons share PauseBtnResponse, which can tell them apart by BtnClick.btnname.
			Button(name,pause.pauseObj,pause.PauseBtnResponse,true);
		}

		OverUI over=Add<OverUI>("OverUI",root);
		over.slider=progress;
		GameObject q=over.qOver=Obj("QOver",root);
		over.result=Add<UILabel>("Result",q);
		over.mode=Add<UILabel>("Mode",q);
		over.kills=Add<UILabel>("Kills",q);
		over.headShots=Add<UILabel>("HeadShots",q);
		over.time=Add<UILabel>("Time",q);
		over.reward=Add<UILabel>("Reward",q);
		over.levelObj=Obj("LevelObj",q);
		over.level=Add<UILabel>("Level",over.levelObj);
		over.starBg=Obj("StarBg",q);
		over.stars=new[]{Obj("Star1",over.starBg),Obj("Star2",over.starBg),Obj("Star3",over.starBg)};
		over.nextLevelBtn=Obj("bottom",q);
		// NextLevelBtn and WatchVideoNext sit under "bottom", the object OverUI holds as
		// nextLevelBtn.
		Button("NextLevelBtn",over.nextLevelBtn,over.ResponseQOverBtn,true);
		Button("WatchVideoNext",over.nextLevelBtn,over.ResponseQOverBtn,true);
		over.btns=Obj("btns",q);
		foreach(string name in new[]{"RestartBtn","MenuBtn","RankBtn","ShareBtn","Game1","GetFreeCoin"}){
			Button(name,over.btns,over.ResponseQOverBtn,true);
		}

		QDT qdt=Add<QDT>("QDT",root);
		qdt.panel=Obj("QDTPanel",root);
		PlayRateFps1 rate=Add<PlayRateFps1>("PlayRateFps1",root);
		rate.panel=Obj("Rate",root,false);
		// RateBtn uses the result screen's handler; its BtnClick sets btnname to "RateBtn".
		Button("RateBtn",rate.panel,over.ResponseQOverBtn,true);

		// The round's start, in the gameplay's place.
		BreakBombModeManager.playTime=HostageRescueModeManager.playTime=GangsterQModeManager.playTime=ZombieQModeManager.playTime=EliteQModeManager.playTime=Time.time;
		// Resets only the current mode's counters, as SetCounters shows.
		SetCounters(0,0);
	}

	// The current mode's kills and headshots, which the gameplay counts.
	public static void SetCounters(int kills,int headshots)
	{
		// Only the current mode's class is written. CompetitiveMode, SniperMode and KnifeMode fall
		// to the default; for example, ZombieMode writes ZombieQModeManager and leaves the others
		// unchanged.
		switch(GameR.modeManager.curMode){
			case GameMode.BreakBomb:
				BreakBombModeManager.killedCount=kills; BreakBombModeManager.headshots=headshots;
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.killedCount=kills; HostageRescueModeManager.headshots=headshots;
				break;
			case GameMode.ZombieMode:
				ZombieQModeManager.killedCount=kills; ZombieQModeManager.headshots=headshots;
				break;
			case GameMode.EliteMode:
				EliteQModeManager.killedCount=kills; EliteQModeManager.headshots=headshots;
				break;
			default:
				GangsterQModeManager.killedCount=kills; GangsterQModeManager.headshots=headshots;
				break;
		}
	}
}
