namespace Util
{
    /// <summary>
    /// One instance of T, made on first use of Instance; Init runs once after it is made.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T m_instance;

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new T();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        protected virtual void Init()
        {
        }
    }
}
