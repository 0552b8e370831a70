/*
 * Keeps special mating master data received from the server as a list of SpesialMatingData
 * entries. Each entry copies an id, a name and two degree ids. Initialize replaces the list on
 * every call, and Datas is null before the first call.
 */
namespace Drabelor.MasterData
{
    public class SpesialMatingMaster : SingletonMonoBehaviour<SpesialMatingMaster>, ISpesialMatingMaster
    {
        public System.Collections.Generic.List<SpesialMatingData> Datas { set; get; }

        public void Initialize(VELBEVEX.Network.UserAssets.ResponseBody.BasicData.SpecialMatingMasterData[] dataList)
        {
            // Rebuilt from scratch on every call, so entries from an earlier call are not kept.
            Datas = new System.Collections.Generic.List<SpesialMatingData>();
            for(int ii = 0; ii < dataList.Length; ii++)
            {
                SpesialMatingData data = new SpesialMatingData(dataList[ii]);
                Datas.Add(data);
            }
        }
    }

    public class SpesialMatingData
    {
        /// <summary>
        /// Plain field-by-field copy of one server record, so later changes to this object do not
        /// affect the response data.
        /// </summary>
        public SpesialMatingData(VELBEVEX.Network.UserAssets.ResponseBody.BasicData.SpecialMatingMasterData data)
        {
            Id = data.Id;
            Name = data.Name;
            DegreeId1 = data.DegreeId1;
            DegreeId2 =data.DegreeId2;
        }

        public int Id { set; get; }
        public string Name {set; get; }
        public int DegreeId1 { set; get; }
        public int DegreeId2 { set; get; }
    }
}
