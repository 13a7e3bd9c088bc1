/*
 * Only holds two Inspector-set references, a GameObject and a Behaviour, and defines no methods.
 */
using UnityEngine;


using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.UI;

public class AdmobReplace : MonoBehaviour {

  

    public GameObject AdmobRep;
    public Behaviour Req;

  
   


}
