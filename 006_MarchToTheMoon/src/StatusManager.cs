namespace MarchToTheMoon
{
    /// <summary>Holds one Status of each kind for a fighter.</summary>
    public class StatusManager
    {
        /// <summary>None first, so a ground item that gives no status (a damage item) carries none, not Dash.</summary>
        public enum StatusName
        {
            None, Dash, Trapped, Blind, Confused, Numbness, Weakness, Sores, Crippling, Poisoned, Diseased,
            FireWalking, Decoy, ShadowDance, WarCry, Enraged, Rockskin, Caffine, ProtectionRune, Celerity,
            BoneArmor, DefenseBot, Conviction, Reveal, MirrorShield, Shield, Stopped, PoisonWalking, SuperDash
        }

        readonly Status[] mStatuses = new Status[System.Enum.GetValues(typeof(StatusName)).Length];

        public StatusManager()
        {
            for (int i = 0; i < mStatuses.Length; i++)
            {
                mStatuses[i] = new Status();
            }
        }

        public Status this[StatusName name]
        {
            get { return mStatuses[(int)name]; }
        }

        /// <summary>Ends the statuses whose time is up.</summary>
        public void Update()
        {
            foreach (Status s in mStatuses)
            {
                s.Update();
            }
        }

        public void HaltAll()
        {
            foreach (Status s in mStatuses)
            {
                s.ForceHalt();
            }
        }
    }
}
