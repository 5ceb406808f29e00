using Velribex.DLL.CommData.SwApplication.Command.Configurations;
using Velribex.DLL.Data.Jaco.Config;

namespace Velribex.API.Jaco.Configurations.Configurator
{
    /// <summary>
    /// Fills the software commands that carry the client configurations
    /// </summary>
    internal class CClientConfigurator
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";

        private static CClientConfigurator m_Instance = null;

        public static CClientConfigurator GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new CClientConfigurator();
            }
            return m_Instance;
        }

        private CClientConfigurator()
        {
        }

        /// <summary>
        /// Copy the client configurations into the command
        /// </summary>
        /// <param name="configurations">client configurations to send</param>
        /// <param name="command">command that carries them</param>
        public void BuildCommands(CClientConfigurations configurations, CSetClientConfigSwCmd command)
        {
            command.ClientConfig = configurations;
        }
    }
}
