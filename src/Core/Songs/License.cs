/*
 * License of a work: Private is -1, Unknown and None are 0, then generic public, reserved and
 * custom terms. Creative Commons variants run from 10 to 21, then come other public licenses, with
 * public domain and exercise values reaching 99.
 */
using System.ComponentModel.DataAnnotations;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Utils;

namespace Veldetro.Core.Songs {
  public enum License {
    [ApiDocs("This work is in some way private (generic)")]
    Private = -1,
    Unknown = 0,
    None = Unknown,
    [ApiDocs("This work is in some way public (generic)")]
    Public = 1,
    [ApiDocs("All rights reserved")]
    Reserved = 2,
    [ApiDocs("Custom license: consult the recorded terms")]
    Custom = 3,
    [ApiDocs("Creative Commons Attribution NonCommercial NoDerivatives")]
    CcByNcNd = 10,
    [ApiDocs("Creative Commons Attribution NoDerivatives")]
    CcByNd = 11,
    [ApiDocs("Creative Commons Attribution NonCommercial")]
    CcByNc = 12,
    [ApiDocs("Creative Commons Attribution NonCommercial ShareAlike")]
    CcByNcSa = 13,
    [ApiDocs("Creative Commons Attribution ShareAlike")]
    CcBySa = 20,
    /// <summary>
    /// CcBySa40 shares CcBySa's value of 20, so the two cannot be told apart once stored.
    /// </summary>
    CcBySa40 = CcBySa,
    [ApiDocs("Creative Commons Attribution")]
    CcBy = 21,
    [ApiDocs("GNU General Public License")]
    Gpl = 25,
    [ApiDocs("MIT License")]
    Mit = 30,
    [ApiDocs("GeneralUser GS License v2.0")]
    GeneralUserGs = 31,
    [ApiDocs("Creative Commons Zero public domain dedication")]
    Cc0 = 49,
    [ApiDocs("We know copyright has expired and this work is in public domain")]
    PublicDomain = 50,
    [ApiDocs("A pure exercise, i.e., no copyright CAN exist")]
    Exercise = 99,
  }
}
