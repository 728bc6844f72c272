/*
 * The host's part of the engine: builds the scenes, whose assets are not in the project, from the
 * game's own components. The stage is one placeholder, a stand-in for the missing level assets
 * and not a level: a start, the runner rig, one platform of each colour, a ball, a relive
 * checkpoint, the end sign and one of each other kind of level object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each builder is registered with EngineHost under a scene name. Every object is made through
/// Make, so its values are set before it wakes.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(SceneName.LOBBY, BuildLobby);
        // The loading scene holds only a LoadSceneManager.
        EngineHost.RegisterScene(SceneName.SCENE_LOAD, () => Make<LoadSceneManager>("LoadSceneManager"));
    }

    static void BuildLobby()
    {
        // Made and activated first, so its Awake has run before the stage table is read just
        // below.
        Make<GameInit>("GameInit");
        // the game has loaded its stage table: a scene per stage
        foreach (StageTemplet templet in StageTempletData.lstData)
        {
            // Every stage name maps to the same BuildStage, so all stages get identical objects.
            EngineHost.RegisterScene(templet.sceneFileName, BuildStage);
        }
        Make<SceneManagerExtend>("SceneManagerExtend");
        Make<AdAgent>("AdAgent");
        Make<UmengManager>("UmengManager");
        Make<UnityMainThreadDispatcher>("UnityMainThreadDispatcher");
        // Colour A is reddish and colour B is bluish. Each gets a Standard material of its colour,
        // set while the object is inactive.
        Make<ColorInit>("ColorInit", c =>
        {
            c.colorA = new Color(1f, 0.25f, 0.25f, 1f);
            c.colorB = new Color(0.25f, 0.5f, 1f, 1f);
            c.matA = new Material(new Shader("Standard")) { color = c.colorA };
            c.matB = new Material(new Shader("Standard")) { color = c.colorB };
        });
        // Tagged MainCamera, so Camera.main finds this camera in the lobby.
        Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
        GameObject blackCamera = Make<Camera>("BlackCamera").gameObject;
        // The black camera stays inactive. LobbyInit receives it through blackCamara before its
        // Awake.
        blackCamera.SetActive(false);
        Make<LobbyInit>("LobbyInit", c => c.blackCamara = blackCamera);
        // the lobby runner and the runner shop's sign, where the main camera sees them
        Make<LobbyPlayerRoot>("LobbyPlayerRoot", c => c.transform.position = new Vector3(0f, -1.2f, 6f));
        Make<BoxCollider>("role_change", c => c.transform.position = new Vector3(3f, 0f, 6f));
        Make<LobbyHitHandle>("LobbyHitHandle");
    }

    static void BuildStage()
    {
        // With Transform, Make returns the object's own transform, so this object carries only its
        // tag and position.
        Make<Transform>("StartPos").gameObject.tag = "StartPos";

        // the runner rig, built inactive so that its inspector values are set before Awake
        GameObject rig = new GameObject("Runner");
        rig.SetActive(false);
        rig.layer = LayerMask.NameToLayer("Player");
        Runner runner = rig.AddComponent<Runner>();
        runner.gravity = -30f;
        runner.normalSpeed = 10f;
        runner.switchColorAddSpeed = 4f;
        runner.lightningSpeedUp = 15f;
        runner.jumpSpeed = 12f;
        runner.jumpHoldSpeed = 20f;
        rig.AddComponent<Rigidbody>();
        // A sphere of radius 0.5. The tap command aims at a sphere collider's centre.
        rig.AddComponent<SphereCollider>().radius = 0.5f;
        rig.AddComponent<Animator>();
        // Three smoke children, each with a particle system and each set inactive.
        GameObject smoke = Child(rig, "Rsmoke");
        foreach (string name in new string[] { "smoke", "smoke_yingwu", "smoke_nvwu" })
        {
            Child(smoke, name).AddComponent<ParticleSystem>().gameObject.SetActive(false);
        }
        // A child of the rig at (-6, 4, -10) from it, so the camera moves with the runner. It
        // carries the MainCamera tag like the lobby camera.
        GameObject camera = Child(rig, "Camera");
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(-6f, 4f, -10f);
        runner.playerCamera = camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        camera.AddComponent<CameraFollow>().followTarget = rig;
        // Activating the rig wakes Runner, its Rigidbody, the children and CameraFollow, all with
        // their values already set.
        rig.SetActive(true);

        Make<SceneObjManager>("SceneObjManager");
        // Platforms stand at y -1, each with a renderer and a box collider: CubeA at x 10, CubeB
        // at x 20.
        Platform<CubeA>("CubeA", 10f);
        Platform<CubeB>("CubeB", 20f);
        Make<RewardItem>("RewardItem", c =>
        {
            c.itemType = RewardItemType.SPHERE;
            c.gameObject.tag = "RewardItem";
            Trigger(c, 30f);
        });
        Make<ReliveCheckPoint>("ReliveCheckPoint", c =>
        {
            c.relivePos = c.transform;
            Trigger(c, 40f);
        });
        // At x 100, the end sign is the farthest trigger of the run.
        Make<EndSign>("EndSign", c => Trigger(c, 100f));

        // one of each other kind of level object, along the run
        Make<GuideTrigger>("GuideTrigger", c =>
        {
            c.guideId = 2;
            c.checkJump = true;
            c.timeScale = 0.1f;
            Trigger(c, 5f);
        });
        Make<ChangeColorDoor>("ChangeColorDoor", c => Trigger(c, 15f));
        Make<CrossA>("CrossA", c => Trigger(c, 25f));
        Make<CrossB>("CrossB", c => Trigger(c, 27f));
        Make<RewardItem>("Flag", c =>
        {
            c.itemType = RewardItemType.GUOQI;
            c.gameObject.tag = "RewardItem";
            Trigger(c, 35f);
        });
        Make<Lightning>("Lightning", c => Trigger(c, 45f));
        Make<HuaBan>("HuaBan", c => Trigger(c, 50f));
        Make<Fan>("Fan", c =>
        {
            // Fields are set by name through JSON, so the two private-named values are filled.
            // FromJsonOverwrite leaves fields not named in the text as they were.
            JsonUtility.FromJsonOverwrite("{\"_fanSpeed\": 40, \"_maxSpeed\": 12}", c);
            Trigger(c, 55f);
        });
        // Made before JumpStart so its transform can be handed over as toPos. At (70, 2, 0) it
        // lies 10 past the jump trigger at x 60.
        Transform jumpTarget = Make<Transform>("JumpTarget", c => c.position = new Vector3(70f, 2f, 0f));
        Make<JumpStart>("JumpStart", c =>
        {
            c.second = 1f;
            c.toPos = jumpTarget;
            Trigger(c, 60f);
        });
        // ColorRender gives each of these platforms a DynamicColorRender over its own
        // MeshRenderer.
        Platform<AutoWayA>("AutoWayA", 72f, ColorRender);
        Platform<AutoWayB>("AutoWayB", 74f, ColorRender);
        Platform<LockCube>("LockCube", 76f, c =>
        {
            c.gameObject.tag = "LockCube";
            // The lists hold the platform's own MeshRenderer and a new empty child named Lock.
            c.lstRender4Change = new List<MeshRenderer> { c.GetComponent<MeshRenderer>() };
            c.lstObj4Hide = new List<GameObject> { Child(c.gameObject, "Lock") };
        });
        Platform<BlackCube>("BlackCube", 78f);
        // The MeshRenderer is added before ColorRender, which reads it with GetComponent. The ball
        // is kept for SoccerTrigger and sits 5 up at x 84, past its trigger at x 80.
        DropSoccer soccer = Make<DropSoccer>("DropSoccer", c =>
        {
            c.gameObject.AddComponent<Rigidbody>();
            c.gameObject.AddComponent<SphereCollider>();
            c.gameObject.AddComponent<MeshRenderer>();
            ColorRender(c);
            c.transform.position = new Vector3(84f, 5f, 0f);
        });
        Make<SoccerTrigger>("SoccerTrigger", c =>
        {
            c.dropSoccer = soccer;
            Trigger(c, 80f);
        });
        // The Animator is added before the runway wakes, and the runway is handed to PlatTrigger
        // at x 86, two short of the runway at 88.
        RotateRunway runway = Platform<RotateRunway>("RotateRunway", 88f, c => c.animator = c.gameObject.AddComponent<Animator>());
        Make<PlatTrigger>("PlatTrigger", c =>
        {
            c.rotateRunway = runway;
            Trigger(c, 86f);
        });
        // held by its hinge in a level; the stand-in has no joints
        Platform<Seesaw>("Seesaw", 90f, c => c.gameObject.AddComponent<Rigidbody>().useGravity = false);
        Make<ParticleTrigger>("ParticleTrigger", c =>
        {
            c.lstParticle = new List<ParticleSystem> { Child(c.gameObject, "Particle").AddComponent<ParticleSystem>() };
            Trigger(c, 92f);
        });
        Make<RunToDirection>("RunToDirection", c =>
        {
            c.runDirection = RunDirection.Z;
            Trigger(c, 94f);
        });
        Make<Movie>("Movie", c =>
        {
            c.cutsceneMovie = "Cutscene";
            Trigger(c, 96f);
        });
        // the kill floor under the whole run
        Platform<Scene.Plane>("Plane", 50f, c =>
        {
            // This overwrites the x 50, y -1 that Platform set, putting the floor at y -20. A
            // scale of 120 makes its unit box span x -10 to 110.
            c.transform.position = new Vector3(50f, -20f, 0f);
            c.transform.localScale = new Vector3(120f, 1f, 120f);
        });
    }

    // a coloured object's renderer, recoloured by its DynamicColorRender
    static void ColorRender(Component c)
    {
        // The MeshRenderer must already be on the object, since it is read with GetComponent.
        c.gameObject.AddComponent<DynamicColorRender>().lstRender = new List<Renderer> { c.GetComponent<MeshRenderer>() };
    }

    // an object of the scene with one component, whose values are set before its Awake
    static T Make<T>(string name, Action<T> setup = null) where T : Component
    {
        GameObject go = new GameObject(name);
        // Inactive while the component is added and setup runs, so Awake and OnEnable see the
        // values. Transform is special-cased because every GameObject already has one and
        // AddComponent cannot add another.
        go.SetActive(false);
        T component = typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
        if (setup != null)
        {
            setup(component);
        }
        go.SetActive(true);
        return component;
    }

    static GameObject Child(GameObject parent, string name)
    {
        // The child is made active, but under an inactive parent such as the rig it sleeps until
        // the parent is activated.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static T Platform<T>(string name, float x, Action<T> setup = null) where T : MonoBehaviour
    {
        return Make<T>(name, c =>
        {
            // Renderer and collider come first, then the position, then the caller's setup, so
            // setup can read the renderer and move the object again.
            c.gameObject.AddComponent<MeshRenderer>();
            c.gameObject.AddComponent<BoxCollider>();
            c.transform.position = new Vector3(x, -1f, 0f);
            if (setup != null)
            {
                setup(c);
            }
        });
    }

    static void Trigger(Component c, float x)
    {
        // A unit trigger box at the object's position, on the run's line at y 0, z 0.
        c.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        c.transform.position = new Vector3(x, 0f, 0f);
    }
}
