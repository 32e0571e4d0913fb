/*
 * Lets the trailer camera be switched on and edited: ManualCameraEnabled swaps between the trailer
 * camera and the main camera, and each Update method changes one value. Each Update method reads a
 * full snapshot with GetCameraData, changes one field and writes all fields back with
 * SetCameraData, so every call also rewrites position, offset, rotation and field of view.
 * Snapshots can be saved and loaded by id with SaveGame, with defaultData as the fallback for ids
 * never saved.
 */
namespace Assets.com.DalteNo.snakeIO.trailer.calraVo
{
    using Assets.com.cyborgAssets.camera;
    using Assets.com.DalteNo.snakeIO.managers;
    using BayatGames.SaveGameFree;
    using SRDebugger;
    using UnityEngine;
    using UnityEngine.Serialization;

    public class VoodooCameraDashboard : MonoBehaviour
    {
        public TrailerRefs trailerRefs;
        /// <summary>
        /// Used by the enable and zoom methods, while GetCameraData and SetCameraData go through
        /// TrailerRefs.instance.trailerManager; both must be the same manager for the edits to
        /// reach the camera that gets enabled.
        /// </summary>
        public TrailerManager trailerManager;
        [Header("Auto refs")]
        public ManagersRefs managersRefs;
        /// <summary>
        /// Applied by ResetCameraToDefaultData and returned by LoadDataOnly for unknown ids.
        /// </summary>
        public CameraData_SnakerIO defaultData;
        public CameraData_SnakerIO topViewData;
        [FormerlySerializedAs("backViewData")]
        public CameraData_SnakerIO belowGroundViewData;
        public CameraData_SnakerIO overHeadViewData;
        [Header("Test")]
        public CameraData_SnakerIO testCameraData;

        void UpdateManagersRefs()
        {
            managersRefs = ManagersRefs.instance;
        }

        public void ManualCameraEnabled(bool enabled)
        {
            UpdateManagersRefs();

            // Uses the local player's head as the follow target.
            ManualCameraEnabled(enabled, managersRefs.localPlayer.snakeHeadModule.transform);
        }

        public void ManualCameraEnabled(bool enabled, Transform snakeHead)
        {
            UpdateManagersRefs();

            if (enabled)
            {
                // Target, offset and position are copied from the main follow camera before the
                // swap, so the trailer camera starts from the same view.
                trailerManager.trailerCamera.target = snakeHead;
                trailerManager.trailerCamera.offset = CameraFollowCyborg.instance.offset;
                trailerManager.trailerCamera.transform.position = CameraFollowCyborg.instance.transform.position;

                trailerManager.trailerCamera.enabled = true;
                trailerManager.trailerCamera.GetComponent<Camera>().enabled = true;

                trailerManager.mainCamera.enabled = false;
            }
            else
            {
                trailerManager.trailerCamera.GetComponent<Camera>().enabled = false;
                trailerManager.mainCamera.enabled = true;
            }
        }

        public void ManualCameraZoom(bool zoomIn)
        {
            UpdateManagersRefs();

            if (zoomIn)
            {
                trailerManager.CameraTrailerZoomIn();
            }
            else
            {
                trailerManager.CameraTrailerZoomOut();
            }
        }

        public void UpdateManualCameraPositionX(float newX)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            xCurrentData.cameraFollowCyborgOffset.x = newX;
            SetCameraData(xCurrentData);
        }

        /// <summary>
        /// Unlike X and Z, this writes the camera's world height; the follow offset moves by as much, so the follow keeps it.
        /// </summary>
        public void UpdateManualCameraPositionY(float newValue)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            // Example: position.y 10 and offset.y 6, new value 12: offset.y becomes 8 and
            // position.y 12.
            xCurrentData.cameraFollowCyborgOffset.y += newValue - xCurrentData.position.y;
            xCurrentData.position.y = newValue;
            SetCameraData(xCurrentData);
        }

        public void UpdateManualCameraPositionZ(float newValue)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            xCurrentData.cameraFollowCyborgOffset.z = newValue;
            SetCameraData(xCurrentData);
        }

        public void UpdateManualCameraFieldOfView(float newValue)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            xCurrentData.fieldOfView = newValue;
            SetCameraData(xCurrentData);
        }

        public void UpdateCameraXRotation(float newValue)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            // Angles are local Euler angles in degrees; no method here edits Z on its own.
            xCurrentData.localRotation.x = newValue;
            SetCameraData(xCurrentData);
        }

        public void UpdateCameraYRotation(float newValue)
        {
            CameraData_SnakerIO xCurrentData = GetCameraData();
            xCurrentData.localRotation.y = newValue;
            SetCameraData(xCurrentData);
        }

        [EditorButton]
        public CameraData_SnakerIO GetCameraData()
        {
            CameraFollowCyborg xCameraFollowCyborg = TrailerRefs.instance.trailerManager.trailerCamera;
            Camera xCamera = xCameraFollowCyborg.cameraMine;

            CameraData_SnakerIO result = GetCameraData(xCamera, xCameraFollowCyborg);
            testCameraData = result;

            return result;
        }

        public void SetCameraData(CameraData_SnakerIO data)
        {
            CameraFollowCyborg xCameraFollowCyborg = TrailerRefs.instance.trailerManager.trailerCamera;
            Camera xCamera = xCameraFollowCyborg.cameraMine;

            SetCameraData(data, xCamera, xCameraFollowCyborg);
        }

        public CameraData_SnakerIO GetCameraData(Camera targetCamera, CameraFollowCyborg cameraFollowCyborg)
        {
            CameraData_SnakerIO result = new CameraData_SnakerIO();
            // Position is taken in world space but rotation as local Euler angles; SetCameraData
            // writes the same spaces back, so reading and then writing leaves the camera as it
            // was.
            result.position = targetCamera.transform.position;
            result.cameraFollowCyborgOffset = cameraFollowCyborg.offset;
            result.localRotation = targetCamera.transform.localEulerAngles;
            result.fieldOfView = targetCamera.fieldOfView;

            return result;
        }

        public void SetCameraData(CameraData_SnakerIO data, Camera targetCamera, CameraFollowCyborg cameraFollowCyborg)
        {
            targetCamera.transform.position = data.position;
            cameraFollowCyborg.offset = data.cameraFollowCyborgOffset;
            targetCamera.transform.localEulerAngles = data.localRotation;
            targetCamera.fieldOfView = data.fieldOfView;
        }

        public void ResetCameraToDefaultData()
        {
            SetCameraData(defaultData);
        }

        public void SaveData(string id)
        {
            // Saves what the trailer camera shows now, read through GetCameraData.
            SaveDataOnly(id, GetCameraData());
        }

        public void LoadDataAndApplyIt(string id)
        {
            SetCameraData(LoadDataOnly(id));
        }

        public void SaveDataOnly(string id, CameraData_SnakerIO data)
        {
            SaveGame.Save(id, data);
        }

        public CameraData_SnakerIO LoadDataOnly(string id)
        {
            // SaveGame.Load returns defaultData when nothing is saved under id, so
            // LoadDataAndApplyIt on an unknown id resets the camera to the defaults.
            return SaveGame.Load<CameraData_SnakerIO>(id, defaultData);
        }

    }

    
}
