/*
 * Plain holder for one user's account fields, alert flags and data path, with no behaviour.
 */
namespace JuLIStage
{
    public class C_USERINFO
    {
        public string m_ID;
        public string m_Password;
        public string m_email;
        public bool m_bAlertForProject;
        public bool m_bWarning;
        public string m_DataPath;
        public C_USERINFO()
        {

        }
    }
}
