/*
 * Holds one user's ID, password, email, alert and warning flags, and data folder path.
 */
namespace JuLIStage
{
    public class USERINFO
    {
        public string m_ID;
        public string m_Password;
        public string m_email;
        public bool m_bAlertForProject;
        public bool m_bWarning;
        public string m_DataPath;
    }
}
