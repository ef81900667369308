using UnityEngine;

namespace Garneto
{
    /// <summary>
    /// The match's root: the two boxers are its children. Starts the match and scores a knockout.
    /// </summary>
    public class GameRoot : MonoBehaviour
    {
        public static GameRoot Instance { get; private set; }

        public Hero Hero1;
        public Hero Hero2;

        public HpBar m_hero1HpBar;
        public HpBar m_hero2HpBar;

        public int Hero1Score { get; private set; }
        public int Hero2Score { get; private set; }

        /// <summary>
        /// True once a boxer is knocked out: the round is over.
        /// </summary>
        public bool IsGameOver { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            Hero1.InitPlayer(true);
            Hero2.InitPlayer(false);
            Hero1.MyEnemy = Hero2;
            Hero2.MyEnemy = Hero1;

            m_hero1HpBar.UpdateHpBar();
            m_hero2HpBar.UpdateHpBar();

            AudioMgr.Instance.PlayBgm();
        }

        public Hero GetHero(PlayerNumber playerNumber)
        {
            if (playerNumber == PlayerNumber.Player1)
                return Hero1;
            return Hero2;
        }

        public void OnHeroKnockedOut(Hero hero)
        {
            IsGameOver = true;

            // The other boxer scores; the HP bars show its new win token.
            if (hero == Hero1)
                Hero2Score++;
            else
                Hero1Score++;
            hero.MyEnemy.PlayVoiceWin();

            m_hero1HpBar.UpdateHpBar();
            m_hero2HpBar.UpdateHpBar();
        }
    }
}
