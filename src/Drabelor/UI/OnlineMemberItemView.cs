/*
 * Fills one member row of an online race: the User setter shows the owner and silk, and
 * SetMemberData picks rank, row colour, horse-number and club visuals from the member's data.
 * Visuals guarded by a null check are skipped when not assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Drabelor.UI
{
	public class OnlineMemberItemView : MonoBehaviour , IOnlineMemberItemView
	{
        [SerializeField]
        HorseParametersView horseView;
        [SerializeField]
        UserListItemView userView;
        [SerializeField]
        Image silkIcon;
        [SerializeField]
        Turf.IdToSpriteSetting silkSprites;
        //順位表示
        [SerializeField]
        Image orderImage;
        [SerializeField]
        Turf.IdToSpriteSetting orderSprites;
        [SerializeField]
        Image orderBgImage;
        [SerializeField]
        Turf.IdToSpriteSetting orderBgSprites;
        //招待中の場合表示
        [SerializeField]
        GameObject waitsForInvitationImage;
        //クラブマーク
        [SerializeField]
        Image clubMark;
        [SerializeField]
        Turf.IdToSpriteSetting clubMarkSprites;
        //背景
        [SerializeField]
        Image nodeBg;
        //馬番
        [SerializeField]
        Image numberImage;
        [SerializeField]
        Text numberText;
        [SerializeField]
        Turf.FrameColorSetting frameColors;//馬番文字色と背景色を返すスクリプタブルオブジェクト
        [SerializeField]
        Turf.IdToSpriteSetting horseNumberBG;//馬番背景
        [SerializeField]
        Turf.IdToSpriteSetting userHorseNumberBG;//プレイヤー馬の馬番用背景
        [SerializeField]
        Animator anim;

        public int Id { get;set; }

        /// <summary>
        /// The silk icon changes only when both the image and the sprite table are assigned.
        /// </summary>
        public Drabelor.UserData.Friend User {set {
                userView.Initialize(value, false);
                if (silkIcon != null && silkSprites != null)
                {
                    silkSprites.TrySetSprite(silkIcon, value.WearPattern);
                }
            }
        }

        public IHorseParametersView HorseView { get { return horseView; } }

        /// <summary>
        /// メンバーデータから色々切り替え
        /// </summary>
        /// <param name="memberData"></param>
        public void SetMemberData(OnlineRaceMemberData memberData)
        {
            //順位BG
            if (orderImage != null) { orderImage.sprite = orderSprites.Dict[memberData.order]; }

            //順位BGの背景
            if (orderBgImage != null) { orderBgImage.sprite = orderBgSprites.Dict[(memberData.order == 1)? 1 : 2]; }

            //プレイヤー馬は黄色
            if (nodeBg != null) { nodeBg.color = (memberData.isUser) ? new Color(1f, 216 / 255f, 0f) : new Color(1f, 1f, 1f); }

            //馬番
            if (numberImage != null)
            {
                // The frame number comes from the horse number and the race's field size, and
                // selects its background from the player's own table when isUser is set, else from
                // the common one.
                var frameNo = frameColors.GetFrameNo(memberData.horseNumber, Turf.RaceManager.HorseNum);
                numberImage.sprite = (memberData.isUser ? userHorseNumberBG : horseNumberBG).Dict[frameNo];
            }
            if (numberText != null)
            {
                numberText.text = memberData.horseNumber.ToString();
                numberText.color = frameColors.GetFrameNoFontColor(memberData.horseNumber, Turf.RaceManager.HorseNum);
            }

            //クラブマーク
            if (clubMark != null) { clubMark.sprite = clubMarkSprites.Dict[(memberData.clubId == 0) ? 0 : 1]; }

            //招待中の場合
            if(waitsForInvitationImage != null) { waitsForInvitationImage.SetActive(memberData.waitsForInvitation && !memberData.isUser && memberData.clubId == 0); }
        }

        /// <summary>
        /// Sets the named animator bool to true; nothing here sets it back to false, so each name
        /// once set stays on.
        /// </summary>
        public string Anim { set { if (anim != null) { anim.SetBool(value, true); } } }
    }
}
