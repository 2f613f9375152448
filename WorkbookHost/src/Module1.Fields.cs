/// <summary>
/// The timing values that the Update*/Initialize*/z* methods derive one from another (ms to s, /60,
/// /60, x0.5). Their starting values come from the rest of the program.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Each is static, so one copy serves the whole process, every frame window included, and each
    /// holds 0.0 until some code assigns it. A derivation that runs before its source is set
    /// therefore yields 0.0 rather than failing, and dividing by a field still at zero gives an
    /// infinity or NaN, not an exception. Sharing one declaration implies no order among them;
    /// whatever order they are computed in comes from the code that assigns them.
    /// </summary>
    internal static double cmi, cmk, cmm, com, con, cop, cor, coz, cpb, cpd, crd, cre, crg, cri,
        crr, crs, cru, crw, csf, csh, csj, cuj, cuk, cum, cuo, cxa, cxb, cxd, cxf, dly, dlz, dmb,
        dmd, drv, dsa, dsb, dsd, dsf, dwi, dwj, dwl, dwn, dyj, dyl, dyn, dyq, dyr, dyt, dyv, elc,
        ele, elh, eli, fak, fam, fao, fav, faw, fay, fba, fbr, fbt, fbw, fbx, fnr, fpk, fpm, fpo,
        fps, fpv, fpw, fpy, fsi, fsk, fsm, fsq, fsr, fst, fsv, ftn, ftp, fts, ftw, ftx, ftz, fub,
        gah, gai, gak, gam, gbt, gbu, gbw, gby, gep, geq, ges, gev, gid, gig, gih, gij, gkx, gkz,
        glc, gld, gmf, gmh, gmk, gml, gvg, gvi, gvk, gvn, gvo, gvq, gvs, hdo, hdq, hei, hej, hgf,
        hgg, hgi, hgk, hgx, hgz, hhb, hhe, hhf, hhh, hhj, hnv, hnx, hnz, hoc, hod, hof, hoh, htx,
        htz, hub, hue, huf, huh, huj, hxu, hxw, hxy, hyb, hyc, hye, hyg, iat, iav, iax, iba, ibb,
        ibd, ibf, iex, iez, ifb, ife, iff, ifh, ifj, ijv, ijx, ijz, ikc, ikd, ikf, ikh, iye, iyh,
        iyi, iyk, izh, izi, izk, jbj, jbk, jbm, jbo, jft, jfu, jfw, jfy, jiw, jja, jjb, jjd, jjf,
        jtr, jtt, jtv, jty, jtz, jub, jud, kbd, kbf, kbh, kbk, kbl, kbn, kbp, kes, keu, kex, key,
        kfp, kfs, kft, kfv, khs, khu, khw, khz, kia, kic, kie, kkh, kkj, kkl, kko, kkp, kkr, kkt,
        kpv, kpx, kpz, kqc, kqd, kqf, kqh, kuk, kum, kuo, kur, kus, kuu, kuw, kxn, kxo, kxq, kxs,
        kys, kyw, kyx, kyz, kzb, ldp, lds, ldt, ldv, lev, lex, lez, lfc, lfd, lff, lfh, lfs, lfx,
        lfz, lgc, lgd, lgf, lgh, llj, lll, llq, lls, llu, llx, lly, lma, lwr, lwu, lwy, lwz, lxb,
        lxd, lyj, lyl, lyn, lyq, lyr, lyt, lyv, mgm, mgo, mgq, mhd, mhf, mhi, mhj, mjp, mjq, mjs,
        mju, mox, moz, mpc, mpd, mqk, mqm, mqs, mqt, mqv, mqx, msv, msw, msy, mta, mxv, mxw, mxy,
        mya, myr, mys, myu, myw, nbr, nbs, nbu, nbw, nfa, nfb, nfd, nff, nix, niz, njb, njf, njg,
        nji, njk, nnc, nne, nng, nnj, nnk, nnm, nno, nrm, nro, nrr, nrs, ntr, nts, ntu, ntw, num,
        nup, nuq, nus, nxi, nxj, nxl, nxn, oao, oaq, oat, oau, ofv, ofw, ofy, oga, ogo, ogp, ogr,
        ogt, ogx, ogy, oha, ohc, ohf, ohg, ohi, ohk, olt, olv, olx, oma, omb, omd, omf, oqz, orb,
        ord, org, orh, orj, orl, ovn, ovo, ovq, pfo, pfq, pfs, pfv, pfw, pfy, pga, plq, plr, plt,
        plv, pxc, pxe, pxh, pxi, qak, qam, qao, qas, qat, qav, qax, qea, qeb, qed, qef, qlw, qlx,
        qlz, qmb, qmy, qmz, qnb, qnd, qsi, qsj, qsl, qsn, qth, qti, qtk, qtm, qud, quh, qui, quk,
        qum, qwp, qwr, qwt, qwx, qwy, qxa, qxc, qyi, qyj, qyl, qyn, rch, rcm, rco, rcr, rcs, rcu,
        rcw, reh, rej, ren, reo, req, res, rhx, rhy, ria, ric, rnf, rng, rni, rnk, rqk, rql, rqn,
        rqp, rqz, rra, rrc, rre, rxv, rxx, rxz, ryc, ryd, ryf, ryh, sba, sbb, sbd, sbf, sdp, sdr,
        sdt, sdw, sdx, sdz, seb, sih, sij, sil, sio, sip, sir, sit, smg, smi, smk, smn, smo, smq,
        sms, src, srd, srf, srh, tau, tay, taz, tbb, tee, teg, tei, tem, ten, tep, ter, tfd, tfe,
        tfg, tfi, tgh, tgi, tgk, tgm, thf, thg, thi, thk, tnp, tnr, tnt, tny, tnz, tob, tod, tsj,
        tsl, tsn, tsq, tsr, tst, tsv, uzs, uzt, uzv, vbb, vbd, vbf, vbm;
}
