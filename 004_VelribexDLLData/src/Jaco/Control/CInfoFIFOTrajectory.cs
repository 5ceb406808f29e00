namespace Velribex.DLL.Data.Jaco.Control
{
    public class CInfoFIFOTrajectory
    {
        /// <summary>
        /// Quantité de points restant dans le FIFO
        /// </summary>
        private int m_StillInFIFO;

        /// <summary>
        /// Pourcentage d'utilisation du FIFO
        /// </summary>
        private float m_UsePercentage;

        /// <summary>
        /// Longeur maximum du FIFO
        /// </summary>
        private int m_MaxSize = 2500;


        public CInfoFIFOTrajectory() { Init(); }

        /// <summary>
        /// Initialisation
        /// </summary>
        private void Init()
        {
            m_StillInFIFO = 0;
            m_UsePercentage = 0;
            m_MaxSize = 2500;
        }

        /// <summary>
        /// Getter/Setter pour la Quantité de points restant dans le FIFO
        /// </summary>
        public int StillInFIFO
        {
            get { return m_StillInFIFO; }
            set { m_StillInFIFO = value; }
        }

        /// <summary>
        /// Getter/Setter pour le Pourcentage d'utilisation du FIFO
        /// </summary>
        public float UsePercentage
        {
            get { return m_UsePercentage; }
            set { m_UsePercentage = value; }
        }

        /// <summary>
        /// Getter/Setter pour la Longueur maximum du FIFO
        /// </summary>
        public int MaxSize
        {
            get { return m_MaxSize; }
            set { m_MaxSize = value; }
        }
    }
}
