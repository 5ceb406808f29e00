/*
 * Carries counts and distances for translation and rotation singularities, together with a
 * repulsion vector. Init zeroes both counts and both distances and creates a new CVectorEuler, so
 * RepulsionVector is not null after construction. Every field is OptionalField, so serialized data
 * missing one still loads, leaving it at 0 or, for the vector, null. The setters apply no checks,
 * so negative counts or distances and a null vector can be stored.
 */
using System;
using System.Runtime.Serialization;
using Velribex.DLL.Data.Util;


namespace Velribex.DLL.Data.Jaco.Control
{
    /// <summary>
    /// Structure returned by robot that contains the informations about the singularities.
    /// </summary>
    [Serializable()]
    public class CSingularityVector
    {
        #region Private variable declaration
        /// <summary>
        /// Number of translation type singularity.
        /// </summary>
        [OptionalField]
        private int m_NbSingularity;

        /// <summary>
        /// Number of rotation type singularity.
        /// </summary>
        [OptionalField]
        private int m_NbSingularityTheta;

        /// <summary>
        /// Distance of translation singularity.
        /// </summary>
        [OptionalField]
        private float m_SingularityDistance;

        /// <summary>
        /// Distance of rotation singularity.
        /// </summary>
        [OptionalField]
        private float m_SingularityThetaDistance;

        /// <summary>
        /// Repulsion vector.
        /// </summary>
        [OptionalField]
        private CVectorEuler m_RepulsionVector;
        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        public CSingularityVector()
        {
            Init();
        }


        /// <summary>
        /// Initialize the object to default.
        /// </summary>
        public void Init()
        {
            NbSingularity = 0;
            NbSingularityTheta = 0;
            SingularityDistance = 0;
            SingularityThetaDistance = 0;
            // Creates a fresh vector on each call, so calling Init again drops the reference to
            // any vector set earlier instead of clearing that vector.
            RepulsionVector = new CVectorEuler();
        }


        /// <summary>
        /// Number of translation type singularity.
        /// </summary>
        public int NbSingularity
        {
            get
            {
                return m_NbSingularity;
            }
            // Any int is accepted, including negative values.
            set
            {
                m_NbSingularity = value;
            }
        }


        /// <summary>
        /// Number of rotation type singularity.
        /// </summary>
        public int NbSingularityTheta
        {
            get
            {
                return m_NbSingularityTheta;
            }
            set
            {
                m_NbSingularityTheta = value;
            }
        }
      

        /// <summary>
        /// Distance of translation singularity.
        /// </summary>
        public float SingularityDistance
        {
            get
            {
                return m_SingularityDistance;
            }
            set
            {
                m_SingularityDistance = value;
            }
        }


        /// <summary>
        /// Distance of rotation singularity.
        /// </summary>
        public float SingularityThetaDistance
        {
            get
            {
                return m_SingularityThetaDistance;
            }
            set
            {
                m_SingularityThetaDistance = value;
            }
        }


        /// <summary>
        /// Repulsion vector.
        /// </summary>
        public CVectorEuler RepulsionVector
        {
            get
            {
                return m_RepulsionVector;
            }
            // Stores the caller's object by reference, so later changes to that CVectorEuler show
            // through here; null is accepted.
            set
            {
                m_RepulsionVector = value;
            }
        }        
    }
}
