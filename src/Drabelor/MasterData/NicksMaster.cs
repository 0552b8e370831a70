/*
 * Keeps master data received from the server as a list of NicksData entries. Each entry copies a
 * lineage id and its array of paired lineage ids. Initialize replaces the whole list each time it
 * runs, and Datas stays null until the first call.
 */
namespace Drabelor.MasterData
{
    public class NicksMaster : SingletonMonoBehaviour<NicksMaster>, INicksMaster
    {
        public System.Collections.Generic.List<NicksData> Datas { set; get; }

        public void Initialize(VELBEVEX.Network.UserAssets.ResponseBody.BasicData.NicksMasterData[] dataList)
        {
            // A fresh list on every call, so the data from an earlier Initialize is dropped rather
            // than merged.
            Datas = new System.Collections.Generic.List<NicksData>();
            for(int ii = 0; ii < dataList.Length; ii++)
            {
                NicksData data = new NicksData(dataList[ii]);
                Datas.Add(data);
            }
        }
    }

    public class NicksData
    {
        public NicksData(VELBEVEX.Network.UserAssets.ResponseBody.BasicData.NicksMasterData data)
        {
            LineageId = data.LineageId;
            // Stores the received array itself, not a copy of its elements.
            PairLineageIdList = data.PairLineageIdList;
        }

        public int LineageId { set; get; }
        public int[] PairLineageIdList { set; get; }        
    }
}
