using DataAccess.Surveillance;
using Common.Data;

namespace BusinessFacade.Surveillance
{
    /// <summary>
    /// Summary description for UserManager.
    /// </summary>
    public class UserManager
    {
        private UserDAL userDAL;
        public UserManager()
        {
            userDAL = new UserDAL();
        }

        public SurveillanceUserDataCollection GetAllUsersUnderSurveillance()
        {
            return userDAL.GetAllUserUnderSurveillance();
        }
        /// <summary>
        /// The bool result comes from the data layer unchanged.
        /// </summary>
        public bool SendMessageToServer(MessageData messageData)
        {
            return userDAL.SendMessageToServer(messageData);
        }

        /// <summary>
        /// Nothing is returned, so any result of EnumerateComputers is discarded here.
        /// </summary>
        public void GetNetworkComputers()
        {
            NetworkResourcesDAL.EnumerateComputers(null);
        }

        /// <summary>
        /// A user is identified by both user name and machine, so the same name on two machines
        /// names two separate logs.
        /// </summary>
        public void EmptyUserLog(string sUserName, string sMachine)
        {
            userDAL.EmptyUserLog(sUserName, sMachine);
        }

        /// <summary>
        /// Takes the same user-and-machine key as EmptyUserLog.
        /// </summary>
        public void DeleteUser(string sUserName, string sMachine)
        {
            userDAL.DeleteUser(sUserName, sMachine);
        }
    }
}
