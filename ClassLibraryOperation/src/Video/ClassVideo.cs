/*
 * Gives the client its camera list and camera edits through the video web service. Each call
 * builds a fresh WebServiceVideo aimed at the configured server and sends the user info string.
 * Failure comes back as false, with text appended to the caller's ErrorMessage. VideoListDS is
 * refilled by LoadVideoList and again after a successful Save. Delete leaves it as it was, so a
 * deleted camera stays listed until the next load.
 */
using System;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Video
{
    // 摄像机信息: the cameras (VideoListDS, keyed by 摄像机机身编号) and their recording settings.
    public class ClassVideo
    {
        string ServerAddress = "";
        string UserInfoString = "";
        public DataSet VideoListDS = new DataSet();

        public ClassVideo(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// A new proxy per call: its default Url is rewritten by ClassData.SetUrl for
        /// ServerAddress, and the current Windows credentials are attached.
        /// </summary>
        WebServiceVideo Service()
        {
            WebServiceVideo ws = new WebServiceVideo();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, ServerAddress);
            ws.Url = ServiceUrl;
            ws.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return ws;
        }

        public bool LoadVideoList(ref string ErrorMessage)
        {
            try
            {
                VideoListDS.Clear();
                VideoListDS.Merge(Service().GetVideoList(UserInfoString, ref ErrorMessage));
                // Success means the server sent back an empty ErrorMessage, whatever rows arrived;
                // a non-empty message keeps the merged rows but returns false.
                if (ErrorMessage == "")
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0707101501。装载摄像机信息失败。\n";
            return false;
        }

        // OldVidiconID "" adds the camera of VidiconDS's first row, otherwise it replaces that camera.
        public bool Save(string OldVidiconID, DataSet VidiconDS, ref string ErrorMessage)
        {
            try
            {
                if (Service().SaveVidicon(UserInfoString, OldVidiconID, VidiconDS, ref ErrorMessage))
                {
                    // The reload writes into its own message, so a failed refresh neither changes
                    // ErrorMessage nor makes Save return false.
                    string LoadErrorMessage = "";
                    LoadVideoList(ref LoadErrorMessage);
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0707101502。保存摄像机信息失败。\n";
            return false;
        }

        public bool Delete(string VidiconID, ref string ErrorMessage)
        {
            try
            {
                if (Service().DeleteVidicon(UserInfoString, VidiconID, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0707101503。删除摄像机信息失败。\n";
            return false;
        }
    }
}
