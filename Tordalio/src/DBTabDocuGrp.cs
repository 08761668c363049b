using System.Collections.Generic;

namespace  Tordalio
{
  /// <summary>
  /// Mirrors the docugrp table shown below. Set starts empty and nothing in this class fills it.
  /// </summary>
  public class DBTabDocuGrp
  { //    create table docugrp(
    //    docgrp char(2)   NOT NULL ,
    //    p1 char(1)   NULL ,
    //    p2 char(1)   NULL ,
    //    p3 char(1)   NULL ,
    //    p4 char(1)   NULL ,
    //    p5 char(1)   NULL ,
    //    p6 char(1)   NULL ,
    //    p7 char(1)   NULL ,
    //    p8 char(1)   NULL ,
    //    p9 char(1)   NULL ,
    //    p10 char(1)   NULL)

    #region fields

    public Dictionary<string, List<string>> Set = new Dictionary<string, List<string>>();

    #endregion fields
    #region constructors

    public DBTabDocuGrp()
    {
    }
    #endregion constructors
  }
}
