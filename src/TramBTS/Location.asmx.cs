/*
 * Looks up the districts of a province or the communes of a district and returns them as a JSON
 * list of Vung code and name pairs.
 */
using Module.MODEL;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Module.DAO;
using System.Web.Script.Serialization;

namespace TramBTS
{
    /// <summary>
    /// Summary description for Location
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    public class Location : System.Web.Services.WebService
    {
        private ProvinceModel _provinceModel = null;
        private DistrictModel _districtModel = null;
        private CommuneModel _communeModel = null;

        public Location()
        {
            _provinceModel = new ProvinceModel();
            _districtModel = new DistrictModel();
            _communeModel = new CommuneModel();
        }

        /// <summary>
        /// index selects the level. With "1", code2004 is a province code and its districts are
        /// listed; with "2", it is a district code and its communes are listed. Any other index,
        /// including null, matches no case and returns an empty JSON list.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string LocationChanged(string code2004, string index)
        {
            var lstVung = new List<Vung>();
            switch (index)
            {
                case "1":
                    var districts = _districtModel.GetByProId(code2004);
                    // Only code_2004 and name_vn are kept from each row.
                    lstVung.AddRange(districts.Select(item => new Vung { Code2004 = item.code_2004, Name = item.name_vn }));
                    break;
                case "2":
                    var communes = _communeModel.GetByDisId(code2004);
                    lstVung.AddRange(communes.Select(item => new Vung { Code2004 = item.code_2004, Name = item.name_vn }));
                    break;
            }

            // An empty result is still serialized as JSON here, not replaced by an empty string.
            return  global::Common.ReturnJson(lstVung);
        }
    }
}
