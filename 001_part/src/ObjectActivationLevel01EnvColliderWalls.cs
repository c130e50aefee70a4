/*
 * Turns a fixed set of 199 wall objects on or off in one pass when the component starts, based on
 * one static flag shared by every instance. Each wall is a GameObject reference set in the
 * Inspector. Start reads LoadColliderWallsEnviro00 once: true activates every wall and false
 * deactivates every wall. Both branches walk the same fields in the same order. Whatever sets the
 * flag has to do so before this component's Start runs. Changing the flag afterwards does not
 * touch walls that have already been handled.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity saves the public GameObject fields below because they are public fields of a
/// MonoBehaviour, so this attribute does not change what gets stored with the component.
/// </summary>
[Serializable]
public class ObjectActivationLevel01EnvColliderWalls : MonoBehaviour
{
    /// <summary>
    /// The static belongs to the class, not to any scene object, so every instance reads the same
    /// value, and the value is not stored with the component. If nothing assigns it before Start,
    /// it holds the C# default of false and the else branch runs. Start is the only place here that
    /// reads it.
    /// </summary>
    [NonSerialized]
    public static bool LoadColliderWallsEnviro00;
    
    // Level01 WallCollider Objects
    public GameObject Wall01;
    public GameObject Wall02;
    public GameObject Wall03;
    public GameObject Wall04;
    public GameObject Wall05;
    public GameObject Wall06;
    /// <summary>
    /// Numbering jumps from 06 to 08, and there is no Wall07 field. Both branches of Start skip 07
    /// in the same way, so the two lists stay in step.
    /// </summary>
    public GameObject Wall08;
    public GameObject Wall09;
    public GameObject Wall10;
    public GameObject Wall11;
    public GameObject Wall12;
    /// <summary>
    /// Numbering jumps from 12 to 17, with no fields for 13 through 16. If one of those walls is
    /// added, it needs a field here plus one call in each branch of Start, or the two branches stop
    /// matching.
    /// </summary>
    public GameObject Wall17;
    public GameObject Wall18;
    public GameObject Wall19;
    public GameObject Wall20;
    public GameObject Wall21;
    public GameObject Wall22;
    public GameObject Wall23;
    public GameObject Wall24;
    public GameObject Wall25;
    public GameObject Wall26;
    public GameObject Wall27;
    public GameObject Wall28;
    public GameObject Wall29;
    public GameObject Wall30;
    public GameObject Wall31;
    public GameObject Wall32;
    public GameObject Wall33;
    public GameObject Wall34;
    public GameObject Wall35;
    public GameObject Wall36;
    public GameObject Wall37;
    public GameObject Wall38;
    public GameObject Wall39;
    public GameObject Wall40;
    public GameObject Wall41;
    public GameObject Wall42;
    public GameObject Wall43;
    public GameObject Wall44;
    public GameObject Wall45;
    public GameObject Wall46;
    public GameObject Wall47;
    public GameObject Wall48;
    public GameObject Wall49;
    public GameObject Wall50;
    public GameObject Wall51;
    public GameObject Wall52;
    public GameObject Wall53;
    public GameObject Wall54;
    public GameObject Wall55;
    public GameObject Wall56;
    public GameObject Wall57;
    public GameObject Wall58;
    public GameObject Wall59;
    public GameObject Wall60;
    public GameObject Wall61;
    public GameObject Wall62;
    public GameObject Wall63;
    public GameObject Wall64;
    public GameObject Wall65;
    public GameObject Wall66;
    public GameObject Wall67;
    public GameObject Wall68;
    public GameObject Wall69;
    public GameObject Wall70;
    public GameObject Wall71;
    public GameObject Wall72;
    public GameObject Wall73;
    public GameObject Wall74;
    public GameObject Wall75;
    public GameObject Wall76;
    public GameObject Wall77;
    public GameObject Wall78;
    public GameObject Wall79;
    public GameObject Wall80;
    public GameObject Wall81;
    public GameObject Wall82;
    public GameObject Wall83;
    public GameObject Wall84;
    public GameObject Wall85;
    public GameObject Wall86;
    public GameObject Wall87;
    public GameObject Wall88;
    public GameObject Wall89;
    public GameObject Wall90;
    public GameObject Wall91;
    public GameObject Wall92;
    public GameObject Wall93;
    public GameObject Wall94;
    public GameObject Wall95;
    public GameObject Wall96;
    public GameObject Wall97;
    public GameObject Wall98;
    public GameObject Wall99;
    public GameObject Wall100;
    public GameObject Wall101;
    public GameObject Wall102;
    public GameObject Wall103;
    public GameObject Wall104;
    public GameObject Wall105;
    public GameObject Wall106;
    public GameObject Wall107;
    public GameObject Wall108;
    public GameObject Wall109;
    public GameObject Wall110;
    public GameObject Wall111;
    public GameObject Wall112;
    public GameObject Wall113;
    public GameObject Wall114;
    public GameObject Wall115;
    public GameObject Wall116;
    public GameObject Wall117;
    public GameObject Wall118;
    public GameObject Wall119;
    public GameObject Wall120;
    public GameObject Wall121;
    public GameObject Wall122;
    public GameObject Wall123;
    public GameObject Wall124;
    public GameObject Wall125;
    public GameObject Wall126;
    public GameObject Wall127;
    public GameObject Wall128;
    public GameObject Wall129;
    public GameObject Wall130;
    public GameObject Wall131;
    public GameObject Wall132;
    public GameObject Wall133;
    public GameObject Wall134;
    public GameObject Wall135;
    public GameObject Wall136;
    public GameObject Wall137;
    public GameObject Wall138;
    public GameObject Wall139;
    public GameObject Wall140;
    public GameObject Wall141;
    public GameObject Wall142;
    public GameObject Wall143;
    public GameObject Wall144;
    public GameObject Wall145;
    public GameObject Wall146;
    public GameObject Wall147;
    public GameObject Wall148;
    public GameObject Wall149;
    public GameObject Wall150;
    public GameObject Wall151;
    public GameObject Wall152;
    public GameObject Wall153;
    public GameObject Wall154;
    public GameObject Wall155;
    public GameObject Wall156;
    public GameObject Wall157;
    public GameObject Wall158;
    /// <summary>
    /// No Wall159 exists. The list goes straight from 158 to 160 here and in both branches of
    /// Start.
    /// </summary>
    public GameObject Wall160;
    public GameObject Wall161;
    public GameObject Wall162;
    public GameObject Wall163;
    public GameObject Wall164;
    public GameObject Wall165;
    public GameObject Wall166;
    /// <summary>
    /// Numbers 167 to 169 are missing, so 166 is followed by 170. Both call blocks follow the same
    /// gap.
    /// </summary>
    public GameObject Wall170;
    public GameObject Wall171;
    public GameObject Wall172;
    public GameObject Wall173;
    public GameObject Wall174;
    public GameObject Wall175;
    public GameObject Wall176;
    public GameObject Wall177;
    public GameObject Wall178;
    public GameObject Wall179;
    public GameObject Wall180;
    public GameObject Wall181;
    public GameObject Wall182;
    public GameObject Wall183;
    public GameObject Wall184;
    public GameObject Wall185;
    public GameObject Wall186;
    public GameObject Wall187;
    public GameObject Wall188;
    public GameObject Wall189;
    public GameObject Wall190;
    public GameObject Wall191;
    public GameObject Wall192;
    public GameObject Wall193;
    /// <summary>
    /// Wall194 has no field. The list skips from 193 to 195, as the 193/195 pairing in both call
    /// blocks also shows.
    /// </summary>
    public GameObject Wall195;
    public GameObject Wall196;
    public GameObject Wall197;
    public GameObject Wall198;
    public GameObject Wall199;
    public GameObject Wall200;
    public GameObject Wall201;
    public GameObject Wall202;
    public GameObject Wall203;
    public GameObject Wall204;
    public GameObject Wall205;
    public GameObject Wall206;
    public GameObject Wall207;
    public GameObject Wall208;
    /// <summary>
    /// This is the last field. With the gaps above, the list holds 199 references in total: 209
    /// numbers minus the ten that are skipped.
    /// </summary>
    public GameObject Wall209;
   
    /// <summary>
    /// Unity calls Start once per instance, before that instance's first Update, and only if the
    /// component is enabled and its GameObject is active. Because it runs only once, the walls
    /// follow the flag's value at that moment and are never updated again from here.
    /// </summary>
    public void Start()
    {
        // Only a true value takes the first branch. The default false, or any explicit false, goes
        // to the else branch. For example, a scene started with nothing setting the flag ends up
        // with all 199 walls inactive.
        if( LoadColliderWallsEnviro00 == true )  // leave in braces: can be multiple statments after it, doesnt use a ";" on the "if(x==y){}" block, but within block all openers use semicolons wihin block
        {
            // SetActive(true) sets each wall's own active state. A wall whose parent is inactive
            // still reports activeSelf as true, but it stays out of the hierarchy's active set
            // until that parent turns on.
            Wall01.SetActive(true);         Wall02.SetActive(true);         Wall03.SetActive(true);         Wall04.SetActive(true);         Wall05.SetActive(true); 
            Wall06.SetActive(true);         Wall08.SetActive(true);         Wall09.SetActive(true);         Wall10.SetActive(true);         Wall11.SetActive(true); 
            // This row runs 12 and then 17, matching the gap in the fields. Every call here has a
            // twin at the same position in the else branch.
            Wall12.SetActive(true);         Wall17.SetActive(true);         Wall18.SetActive(true);         Wall19.SetActive(true);         Wall20.SetActive(true);
            Wall21.SetActive(true);         Wall22.SetActive(true);         Wall23.SetActive(true);         Wall24.SetActive(true);         Wall25.SetActive(true); 
            Wall26.SetActive(true);         Wall27.SetActive(true);         Wall28.SetActive(true);         Wall29.SetActive(true);         Wall30.SetActive(true);
            Wall31.SetActive(true);         Wall32.SetActive(true);         Wall33.SetActive(true);         Wall34.SetActive(true);         Wall35.SetActive(true); 
            Wall36.SetActive(true);         Wall37.SetActive(true);         Wall38.SetActive(true);         Wall39.SetActive(true);         Wall40.SetActive(true);
            Wall41.SetActive(true);         Wall42.SetActive(true);         Wall43.SetActive(true);         Wall44.SetActive(true);         Wall45.SetActive(true); 
            Wall46.SetActive(true);         Wall47.SetActive(true);         Wall48.SetActive(true);         Wall49.SetActive(true);         Wall50.SetActive(true);
            Wall51.SetActive(true);         Wall52.SetActive(true);         Wall53.SetActive(true);         Wall54.SetActive(true);         Wall55.SetActive(true); 
            Wall56.SetActive(true);         Wall57.SetActive(true);         Wall58.SetActive(true);         Wall59.SetActive(true);         Wall60.SetActive(true);
            Wall61.SetActive(true);         Wall62.SetActive(true);         Wall63.SetActive(true);         Wall64.SetActive(true);         Wall65.SetActive(true); 
            Wall66.SetActive(true);         Wall67.SetActive(true);         Wall68.SetActive(true);         Wall69.SetActive(true);         Wall70.SetActive(true);
            Wall71.SetActive(true);         Wall72.SetActive(true);         Wall73.SetActive(true);         Wall74.SetActive(true);         Wall75.SetActive(true); 
            Wall76.SetActive(true);         Wall77.SetActive(true);         Wall78.SetActive(true);         Wall79.SetActive(true);         Wall80.SetActive(true);
            Wall81.SetActive(true);         Wall82.SetActive(true);         Wall83.SetActive(true);         Wall84.SetActive(true);         Wall85.SetActive(true); 
            Wall86.SetActive(true);         Wall87.SetActive(true);         Wall88.SetActive(true);         Wall89.SetActive(true);         Wall90.SetActive(true);
            Wall91.SetActive(true);         Wall92.SetActive(true);         Wall93.SetActive(true);         Wall94.SetActive(true);         Wall95.SetActive(true); 
            // The row that ends at Wall100 is where the names switch to three digits. Columns are
            // padded differently from here on, but the call pattern is the same.
            Wall96.SetActive(true);         Wall97.SetActive(true);         Wall98.SetActive(true);         Wall99.SetActive(true);         Wall100.SetActive(true);
            Wall101.SetActive(true);        Wall102.SetActive(true);        Wall103.SetActive(true);        Wall104.SetActive(true);        Wall105.SetActive(true); 
            Wall106.SetActive(true);        Wall107.SetActive(true);        Wall108.SetActive(true);        Wall109.SetActive(true);        Wall110.SetActive(true);
            Wall111.SetActive(true);        Wall112.SetActive(true);        Wall113.SetActive(true);        Wall114.SetActive(true);        Wall115.SetActive(true);
            Wall116.SetActive(true);        Wall117.SetActive(true);        Wall118.SetActive(true);        Wall119.SetActive(true);        Wall120.SetActive(true);
            Wall121.SetActive(true);        Wall122.SetActive(true);        Wall123.SetActive(true);        Wall124.SetActive(true);        Wall125.SetActive(true); 
            Wall126.SetActive(true);        Wall127.SetActive(true);        Wall128.SetActive(true);        Wall129.SetActive(true);        Wall130.SetActive(true);
            Wall131.SetActive(true);        Wall132.SetActive(true);        Wall133.SetActive(true);        Wall134.SetActive(true);        Wall135.SetActive(true); 
            Wall136.SetActive(true);        Wall137.SetActive(true);        Wall138.SetActive(true);        Wall139.SetActive(true);        Wall140.SetActive(true);
            Wall141.SetActive(true);        Wall142.SetActive(true);        Wall143.SetActive(true);        Wall144.SetActive(true);        Wall145.SetActive(true); 
            Wall146.SetActive(true);        Wall147.SetActive(true);        Wall148.SetActive(true);        Wall149.SetActive(true);        Wall150.SetActive(true);
            Wall151.SetActive(true);        Wall152.SetActive(true);        Wall153.SetActive(true);        Wall154.SetActive(true);        Wall155.SetActive(true); 
            // 158 is followed directly by 160 because no Wall159 field exists.
            Wall156.SetActive(true);        Wall157.SetActive(true);        Wall158.SetActive(true);        Wall160.SetActive(true);        Wall161.SetActive(true);
            Wall162.SetActive(true);        Wall163.SetActive(true);        Wall164.SetActive(true);        Wall165.SetActive(true);        Wall166.SetActive(true);
            // This row starts at 170 because there are no fields for 167 to 169. The row above
            // ends at 166.
            Wall170.SetActive(true);        Wall171.SetActive(true);        Wall172.SetActive(true);        Wall173.SetActive(true);        Wall174.SetActive(true); 
            Wall175.SetActive(true);        Wall176.SetActive(true);        Wall177.SetActive(true);        Wall178.SetActive(true);        Wall179.SetActive(true);
            Wall180.SetActive(true);        Wall181.SetActive(true);        Wall182.SetActive(true);        Wall183.SetActive(true);        Wall184.SetActive(true); 
            Wall185.SetActive(true);        Wall186.SetActive(true);        Wall187.SetActive(true);        Wall188.SetActive(true);        Wall189.SetActive(true);
            // 193 is followed by 195, which skips the missing 194.
            Wall190.SetActive(true);        Wall191.SetActive(true);        Wall192.SetActive(true);        Wall193.SetActive(true);        Wall195.SetActive(true); 
            Wall196.SetActive(true);        Wall197.SetActive(true);        Wall198.SetActive(true);        Wall199.SetActive(true);        Wall200.SetActive(true);
            Wall201.SetActive(true);        Wall202.SetActive(true);        Wall203.SetActive(true);        Wall204.SetActive(true);        Wall205.SetActive(true); 
            // The final row has four calls instead of five. Thirty-nine full rows of five plus
            // these four give 199, one call per field.
            Wall206.SetActive(true);        Wall207.SetActive(true);        Wall208.SetActive(true);        Wall209.SetActive(true);
        }
        else
        {
            // Deactivation leaves every wall in the scene. Turning walls back on later only takes
            // SetActive(true) on the same references. Colliders on an inactive object take no part
            // in physics, and scripts on it get no Update calls.
            Wall01.SetActive(false);        Wall02.SetActive(false);        Wall03.SetActive(false);        Wall04.SetActive(false);        Wall05.SetActive(false); 
            Wall06.SetActive(false);        Wall08.SetActive(false);        Wall09.SetActive(false);        Wall10.SetActive(false);        Wall11.SetActive(false); 
            Wall12.SetActive(false);        Wall17.SetActive(false);        Wall18.SetActive(false);        Wall19.SetActive(false);        Wall20.SetActive(false);
            Wall21.SetActive(false);        Wall22.SetActive(false);        Wall23.SetActive(false);        Wall24.SetActive(false);        Wall25.SetActive(false); 
            Wall26.SetActive(false);        Wall27.SetActive(false);        Wall28.SetActive(false);        Wall29.SetActive(false);        Wall30.SetActive(false);
            Wall31.SetActive(false);        Wall32.SetActive(false);        Wall33.SetActive(false);        Wall34.SetActive(false);        Wall35.SetActive(false); 
            Wall36.SetActive(false);        Wall37.SetActive(false);        Wall38.SetActive(false);        Wall39.SetActive(false);        Wall40.SetActive(false);
            Wall41.SetActive(false);        Wall42.SetActive(false);        Wall43.SetActive(false);        Wall44.SetActive(false);        Wall45.SetActive(false); 
            Wall46.SetActive(false);        Wall47.SetActive(false);        Wall48.SetActive(false);        Wall49.SetActive(false);        Wall50.SetActive(false);
            Wall51.SetActive(false);        Wall52.SetActive(false);        Wall53.SetActive(false);        Wall54.SetActive(false);        Wall55.SetActive(false); 
            Wall56.SetActive(false);        Wall57.SetActive(false);        Wall58.SetActive(false);        Wall59.SetActive(false);        Wall60.SetActive(false);
            Wall61.SetActive(false);        Wall62.SetActive(false);        Wall63.SetActive(false);        Wall64.SetActive(false);        Wall65.SetActive(false); 
            Wall66.SetActive(false);        Wall67.SetActive(false);        Wall68.SetActive(false);        Wall69.SetActive(false);        Wall70.SetActive(false);
            Wall71.SetActive(false);        Wall72.SetActive(false);        Wall73.SetActive(false);        Wall74.SetActive(false);        Wall75.SetActive(false); 
            Wall76.SetActive(false);        Wall77.SetActive(false);        Wall78.SetActive(false);        Wall79.SetActive(false);        Wall80.SetActive(false);
            Wall81.SetActive(false);        Wall82.SetActive(false);        Wall83.SetActive(false);        Wall84.SetActive(false);        Wall85.SetActive(false); 
            Wall86.SetActive(false);        Wall87.SetActive(false);        Wall88.SetActive(false);        Wall89.SetActive(false);        Wall90.SetActive(false);
            Wall91.SetActive(false);        Wall92.SetActive(false);        Wall93.SetActive(false);        Wall94.SetActive(false);        Wall95.SetActive(false); 
            // This row ends at Wall100, the same point as in the true branch. Rows line up one for
            // one between the two blocks.
            Wall96.SetActive(false);        Wall97.SetActive(false);        Wall98.SetActive(false);        Wall99.SetActive(false);        Wall100.SetActive(false);
            Wall101.SetActive(false);       Wall102.SetActive(false);       Wall103.SetActive(false);       Wall104.SetActive(false);       Wall105.SetActive(false); 
            Wall106.SetActive(false);       Wall107.SetActive(false);       Wall108.SetActive(false);       Wall109.SetActive(false);       Wall110.SetActive(false);
            Wall111.SetActive(false);       Wall112.SetActive(false);       Wall113.SetActive(false);       Wall114.SetActive(false);       Wall115.SetActive(false);
            Wall116.SetActive(false);       Wall117.SetActive(false);       Wall118.SetActive(false);       Wall119.SetActive(false);       Wall120.SetActive(false);
            Wall121.SetActive(false);       Wall122.SetActive(false);       Wall123.SetActive(false);       Wall124.SetActive(false);       Wall125.SetActive(false); 
            Wall126.SetActive(false);       Wall127.SetActive(false);       Wall128.SetActive(false);       Wall129.SetActive(false);       Wall130.SetActive(false);
            Wall131.SetActive(false);       Wall132.SetActive(false);       Wall133.SetActive(false);       Wall134.SetActive(false);       Wall135.SetActive(false); 
            Wall136.SetActive(false);       Wall137.SetActive(false);       Wall138.SetActive(false);       Wall139.SetActive(false);       Wall140.SetActive(false);
            Wall141.SetActive(false);       Wall142.SetActive(false);       Wall143.SetActive(false);       Wall144.SetActive(false);       Wall145.SetActive(false); 
            Wall146.SetActive(false);       Wall147.SetActive(false);       Wall148.SetActive(false);       Wall149.SetActive(false);       Wall150.SetActive(false);
            Wall151.SetActive(false);       Wall152.SetActive(false);       Wall153.SetActive(false);       Wall154.SetActive(false);       Wall155.SetActive(false); 
            // The 159 gap shows up here too, right after Wall158.
            Wall156.SetActive(false);       Wall157.SetActive(false);       Wall158.SetActive(false);       Wall160.SetActive(false);       Wall161.SetActive(false);
            Wall162.SetActive(false);       Wall163.SetActive(false);       Wall164.SetActive(false);       Wall165.SetActive(false);       Wall166.SetActive(false);
            Wall170.SetActive(false);       Wall171.SetActive(false);       Wall172.SetActive(false);       Wall173.SetActive(false);       Wall174.SetActive(false); 
            Wall175.SetActive(false);       Wall176.SetActive(false);       Wall177.SetActive(false);       Wall178.SetActive(false);       Wall179.SetActive(false);
            Wall180.SetActive(false);       Wall181.SetActive(false);       Wall182.SetActive(false);       Wall183.SetActive(false);       Wall184.SetActive(false); 
            Wall185.SetActive(false);       Wall186.SetActive(false);       Wall187.SetActive(false);       Wall188.SetActive(false);       Wall189.SetActive(false);
            // 194 is skipped here as well, so the deactivated set has the same members as the
            // activated set.
            Wall190.SetActive(false);       Wall191.SetActive(false);       Wall192.SetActive(false);       Wall193.SetActive(false);       Wall195.SetActive(false); 
            Wall196.SetActive(false);       Wall197.SetActive(false);       Wall198.SetActive(false);       Wall199.SetActive(false);       Wall200.SetActive(false);
            Wall201.SetActive(false);       Wall202.SetActive(false);       Wall203.SetActive(false);       Wall204.SetActive(false);       Wall205.SetActive(false); 
            // This closing row also has four calls. It ends at Wall209, the last field, so the
            // full list of 199 is covered.
            Wall206.SetActive(false);       Wall207.SetActive(false);       Wall208.SetActive(false);       Wall209.SetActive(false);
        }
    }
}
