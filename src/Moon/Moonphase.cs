using System;
using System.Collections;

namespace Moon
{
	/////////////////////////////////////////////////
	//  Dates of the principal moon phases of a year
	/////////////////////////////////////////////////
	public class Moonphase
	{
		// mean length of a lunation in days
		const double GLOB_dLunation=29.530588861;
		// the julian day of 2000-01-01 12:00
		const double GLOB_dJ2000=2451545.0;

		public Moonphase()
		{
		}

		//*************************************************************************
		//
		// METHOD		: CalcMoonDates()
		//
		// DESCRIPTION	: Every new moon (0), first quarter (1), full moon (2) and last
		//                quarter (3) whose UTC date falls in the year, in date order.
		//                Mean lunations with the periodic terms of the Sun, the Moon
		//                and the planets.
		//
		// RETURN	    : ArrayList alternating the DateTime and the phase number
		//
		//*************************************************************************
		public ArrayList CalcMoonDates(int iYear)
		{
			ArrayList MoonDates=new ArrayList();
			// lunation 0 is the new moon of 2000-01-06
			int iFirst=(int)Math.Floor((iYear-2000)*12.3685)-1;
			for (int k=iFirst;k<=iFirst+14;k++)
			{
				for (int iPhase=0;iPhase<4;iPhase++)
				{
					DateTime dt=PhaseDate(k+iPhase/4.0,iPhase);
					if (dt.Year==iYear)
					{
						MoonDates.Add(dt);
						MoonDates.Add(iPhase);
					}
				}
			}
			return MoonDates;
		}

		// the UTC date of one phase; dK is the lunation plus 0, 0.25, 0.5 or 0.75
		private DateTime PhaseDate(double dK,int iPhase)
		{
			double T=dK/1236.85;
			double dJDE=2451550.09766+GLOB_dLunation*dK+0.00015437*T*T-0.000000150*T*T*T+0.00000000073*T*T*T*T;
			double E=1-0.002516*T-0.0000074*T*T;
			double M=Rad(2.5534+29.10535670*dK-0.0000014*T*T-0.00000011*T*T*T);
			double Mm=Rad(201.5643+385.81693528*dK+0.0107582*T*T+0.00001238*T*T*T-0.000000058*T*T*T*T);
			double F=Rad(160.7108+390.67050284*dK-0.0016118*T*T-0.00000227*T*T*T+0.000000011*T*T*T*T);
			double O=Rad(124.7746-1.56375588*dK+0.0020672*T*T+0.00000215*T*T*T);
			double dCorr;
			switch (iPhase)
			{
				case 0:
				case 2:
					// new and full moon share the terms, with slightly other factors
					bool bNew=(iPhase==0);
					dCorr=(bNew ? -0.40720 : -0.40614)*Math.Sin(Mm)
						+(bNew ? 0.17241 : 0.17302)*E*Math.Sin(M)
						+(bNew ? 0.01608 : 0.01614)*Math.Sin(2*Mm)
						+(bNew ? 0.01039 : 0.01043)*Math.Sin(2*F)
						+(bNew ? 0.00739 : 0.00734)*E*Math.Sin(Mm-M)
						-(bNew ? 0.00514 : 0.00515)*E*Math.Sin(Mm+M)
						+(bNew ? 0.00208 : 0.00209)*E*E*Math.Sin(2*M)
						-0.00111*Math.Sin(Mm-2*F)
						-0.00057*Math.Sin(Mm+2*F)
						+0.00056*E*Math.Sin(2*Mm+M)
						-0.00042*Math.Sin(3*Mm)
						+0.00042*E*Math.Sin(M+2*F)
						+0.00038*E*Math.Sin(M-2*F)
						-0.00024*E*Math.Sin(2*Mm-M)
						-0.00017*Math.Sin(O)
						-0.00007*Math.Sin(Mm+2*M)
						+0.00004*Math.Sin(2*Mm-2*F)
						+0.00004*Math.Sin(3*M)
						+0.00003*Math.Sin(Mm+M-2*F)
						+0.00003*Math.Sin(2*Mm+2*F)
						-0.00003*Math.Sin(Mm+M+2*F)
						+0.00003*Math.Sin(Mm-M+2*F)
						-0.00002*Math.Sin(Mm-M-2*F)
						-0.00002*Math.Sin(3*Mm+M)
						+0.00002*Math.Sin(4*Mm);
					break;
				default:
					dCorr=-0.62801*Math.Sin(Mm)
						+0.17172*E*Math.Sin(M)
						-0.01183*E*Math.Sin(Mm+M)
						+0.00862*Math.Sin(2*Mm)
						+0.00804*Math.Sin(2*F)
						+0.00454*E*Math.Sin(Mm-M)
						+0.00204*E*E*Math.Sin(2*M)
						-0.00180*Math.Sin(Mm-2*F)
						-0.00070*Math.Sin(Mm+2*F)
						-0.00040*Math.Sin(3*Mm)
						-0.00034*E*Math.Sin(2*Mm-M)
						+0.00032*E*Math.Sin(M+2*F)
						+0.00032*E*Math.Sin(M-2*F)
						-0.00028*E*E*Math.Sin(Mm+2*M)
						+0.00027*E*Math.Sin(2*Mm+M)
						-0.00017*Math.Sin(O)
						-0.00005*Math.Sin(Mm-M-2*F)
						+0.00004*Math.Sin(2*Mm+2*F)
						-0.00004*Math.Sin(Mm+M+2*F)
						+0.00004*Math.Sin(Mm-2*M)
						+0.00003*Math.Sin(Mm+M-2*F)
						+0.00003*Math.Sin(3*M)
						+0.00002*Math.Sin(2*Mm-2*F)
						+0.00002*Math.Sin(Mm-M+2*F)
						-0.00002*Math.Sin(3*Mm+M);
					double W=0.00306-0.00038*E*Math.Cos(M)+0.00026*Math.Cos(Mm)-0.00002*Math.Cos(Mm-M)+0.00002*Math.Cos(Mm+M)+0.00002*Math.Cos(2*F);
					// the first quarter comes later, the last quarter earlier
					dCorr+=(iPhase==1 ? W : -W);
					break;
			}
			// the planetary terms are the same for all phases
			double[] dArg={299.77+0.107408*dK-0.009173*T*T,251.88+0.016321*dK,251.83+26.651886*dK,349.42+36.412478*dK,
				84.66+18.206239*dK,141.74+53.303771*dK,207.14+2.453732*dK,154.84+7.306860*dK,34.52+27.261239*dK,
				207.19+0.121824*dK,291.34+1.844379*dK,161.72+24.198154*dK,239.56+25.513099*dK,331.55+3.592518*dK};
			double[] dFac={325,165,164,126,110,62,60,56,47,42,40,37,35,23};
			for (int i=0;i<dArg.Length;i++)
			{
				dCorr+=dFac[i]*0.000001*Math.Sin(Rad(dArg[i]));
			}
			dJDE+=dCorr;
			// the terms give terrestrial time, the calendar shows universal time
			DateTime dt=new DateTime(2000,1,1,12,0,0).AddDays(dJDE-GLOB_dJ2000);
			return dt.AddSeconds(-DeltaT(dt.Year)).Date;
		}

		// difference of terrestrial and universal time in seconds
		private double DeltaT(int iYear)
		{
			double t=iYear-2000;
			if (iYear>=2005 && iYear<=2050)
			{
				return 62.92+0.32217*t+0.005589*t*t;
			}
			double u=(iYear-1820)/100.0;
			return -20+32*u*u;
		}

		private double Rad(double dDeg)
		{
			return (dDeg%360)*Math.PI/180;
		}
	}
}
