/*
 * Spawns the character picked by ApplicationUtils.CharacterType at LevelScript's start point. When
 * a mirror wall is set, it also spawns a second copy at MirrorStartPoint that acts as a
 * reflection. Clothing is hidden for the Girl and BikiniGirl types, both models are handed to
 * LevelScript, and the neck holding the head cameras is kept. Without Google VR the neck follows
 * the dive camera each frame. In both modes, while the mirror is visible, the copy's neck is
 * turned to mirror the player's.
 */
using UnityEngine;

public class LevelScriptRoom : MonoBehaviour {

    public GameObject girl;
    public GameObject alien;
    public GameObject skeleton;
    public GameObject bikiniGirl;

    //Mirror stuffs
    public GameObject mirrorWall;
    /// <summary>
    /// Set only when mirrorWall is assigned; Update skips all mirror work while it is null.
    /// </summary>
    private MirrorWall mirrorWallScript;
    private Transform modelNeck;
    private Transform cameraLeft;
    private Transform cameraRight;
    private Transform modelMirrorNeck;

    public GameObject dive_camera;
    private GameObject mirrorModel;
    public bool useGoogleVR = false;

    void Start() {
        GameObject levelScripts = GameObject.Find("LevelScripts");
        if (levelScripts != null) {
            LevelScript _levelScript = levelScripts.GetComponent<LevelScript>();
            // Without a LevelScripts object, nothing is spawned here.
            GameObject model = Instantiate(GetCharacter(), _levelScript._startPosition.transform.position, Quaternion.identity) as GameObject;
            model.tag = "Player";
            RemoveCloth(model);
            if (mirrorWall != null) {
                mirrorWallScript = mirrorWall.GetComponent<MirrorWall>();
                mirrorModel = Instantiate(GetCharacter(), GameObject.Find("MirrorStartPoint").transform.position, Quaternion.identity) as GameObject;
                mirrorModel.tag = "MirrorPlayer";
                // The copy casts no shadows, so only the real model's shadow is drawn.
                foreach (SkinnedMeshRenderer r in mirrorModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>())
                    r.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                modelMirrorNeck = ApplicationUtils.FindChild(mirrorModel, "Neck").transform;
                // The copy's own Cameras child is turned off, so only the real model's cameras
                // render the view.
                ApplicationUtils.FindChild(modelMirrorNeck.gameObject, "Cameras").SetActive(false);
                RemoveCloth(mirrorModel);

                // Shared through ApplicationGameObjects so MirrorWall can toggle it; it starts
                // inactive until the mirror is shown.
                ApplicationGameObjects.MirrorCharacter = mirrorModel;
                ApplicationGameObjects.MirrorCharacter.SetActive(false);
            }

            // mirrorModel is still null here when no mirror wall is set.
            _levelScript.SetModels(model, mirrorModel);

            modelNeck = ApplicationUtils.FindChild(model, "Neck").transform;
            GameObject cameras = ApplicationUtils.FindChild(modelNeck.gameObject, "Cameras");

            Camera c = cameras.transform.Find("Camera_left").GetComponent<Camera>();

            cameraLeft = cameras.transform.Find("Camera_left");
            cameraRight = cameras.transform.Find("Camera_right");

            if (useGoogleVR) {
                Debug.Log("Google VR");
            }
        }
    }

    /// <summary>
    /// Hides two named clothing children for Girl and BikiniGirl; other types keep all parts. The
    /// paths must exist under the spawned model.
    /// </summary>
    private void RemoveCloth(GameObject go) {
        if (ApplicationUtils.CharacterType == CharacterType.Girl) {
            Transform cloth = go.transform.Find("Body/BikiniTop");
            ApplicationUtils.ShowObject(cloth.gameObject, false);

            cloth = go.transform.Find("Body/BikiniBottom");
            ApplicationUtils.ShowObject(cloth.gameObject, false);
        }
        else if (ApplicationUtils.CharacterType == CharacterType.BikiniGirl) {
            Transform cloth = go.transform.Find("Body/FCas_Shirt3");
            Debug.Log(cloth == null ? " cloth null" : " cloth not null");
            ApplicationUtils.ShowObject(cloth.gameObject, false);

            cloth = go.transform.Find("Body/FCasPant1");
            ApplicationUtils.ShowObject(cloth.gameObject, false);
        }
    }

    /// <summary>
    /// Any type other than Alien, Skeleton or BikiniGirl, including Girl, gets the girl prefab.
    /// </summary>
    private GameObject GetCharacter() {

        if (ApplicationUtils.CharacterType == CharacterType.Alien) {
            return alien;
        }
        else if (ApplicationUtils.CharacterType == CharacterType.Skeleton) {
            return skeleton;
        }
        else if (ApplicationUtils.CharacterType == CharacterType.BikiniGirl) {
            return bikiniGirl;
        }
        else {
            return girl;
        }

    }

    void Update() {
        if (!useGoogleVR) {
            modelNeck.transform.rotation = dive_camera.transform.rotation;

            if (mirrorWallScript != null && mirrorWallScript.MirrorIsVisible) {
                // The scale is set to 1 for the rotation assignment and flipped back to -1 on x
                // afterwards. So the world rotation is set while unmirrored, and the copy is still
                // drawn flipped.
                mirrorModel.transform.localScale = new Vector3(1, 1, 1);
                // Negating forward's x and z reverses the horizontal look direction but keeps the
                // pitch, e.g. (0.6, 0.2, 0.8) becomes (-0.6, 0.2, -0.8), so the copy faces back
                // toward the player.
                modelMirrorNeck.transform.rotation = Quaternion.LookRotation(new Vector3(-dive_camera.transform.forward.x, dive_camera.transform.forward.y, -dive_camera.transform.forward.z));
                mirrorModel.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else {
            if (mirrorWallScript != null && mirrorWallScript.MirrorIsVisible) {
                mirrorModel.transform.localScale = new Vector3(1, 1, 1);
                // Copies the real neck's angles with the yaw turned 180 degrees, e.g. 30 becomes
                // -150, keeping pitch and roll.
                modelMirrorNeck.transform.rotation = Quaternion.Euler(new Vector3(modelNeck.transform.eulerAngles.x, modelNeck.transform.eulerAngles.y - 180, modelNeck.transform.eulerAngles.z));
                mirrorModel.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

}
