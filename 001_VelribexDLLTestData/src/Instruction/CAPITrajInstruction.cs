/*
 * Extends the API instruction with a trajectory to send: a CPointsTrajectory object, a path
 * string, a trajectory type and two integers named Iteration and Time. Evaluation, reset and the
 * result lists are inherited unchanged from CReadInstruction, so only the first result entry
 * decides success.
 */
using System;
using System.Runtime.Serialization;
using Velribex.DLL.TestData.Instruction;
using Velribex.DLL.TestData.Instruction.Interface;
using Velribex.DLL.TestData.Test.Common;
using Velribex.DLL.Data.Jaco.Control;

namespace Velribex.DLL.TestData.Instruction
{
    [Serializable]
    public class CAPITrajInstruction : CAPIInstruction
    {
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CPointsTrajectory m_Trajectory;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private string m_TrajectoryPath;
        [OptionalFieldAttribute()] //OptionalFieldAttribute for compatibility issue
        private CInstructionDataTypes.APITrajectoryType m_TrajectoryType;

        [OptionalFieldAttribute()]
        private Int32 m_Iteration;

        [OptionalFieldAttribute()]
        private Int32 m_Time;


        /// <summary>
        /// base.Init must run first because it sets Type to API, which the line after it replaces
        /// with API_SEND_TRAJECTORY; in the other order the type would stay API. Each call also
        /// builds a new empty trajectory, which discards any points set before.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.Type = CInstructionDataTypes.InstructionType.API_SEND_TRAJECTORY;
            this.m_Trajectory = new CPointsTrajectory();
            this.m_TrajectoryType = CInstructionDataTypes.APITrajectoryType.NotInitialized;
            this.m_Iteration = 0;
            this.m_Time = 0;
        }

        public override CTest GetTestStructure()
        {
            return new CTest();
        }

        public CPointsTrajectory Trajectory
        {
            get { return m_Trajectory; }
            set { m_Trajectory = value; }
        }

        public string TrajectoryPath
        {
            get { return m_TrajectoryPath; }
            set { m_TrajectoryPath = value; }
        }

        public CInstructionDataTypes.APITrajectoryType TrajectoryType
        {
            get { return m_TrajectoryType; }
            set { m_TrajectoryType = value; }
        }

        public Int32 Iteration
        {
            get { return m_Iteration; }
            set { m_Iteration = value; }
        }

        public Int32 Time
        {
            get { return m_Time; }
            set { m_Time = value; }
        }
    }
}
