using System;
using System.Collections.Generic;
using System.Drawing;
using EasyLinkGlobals;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.KPIData
{
   public class TrendLine
   {
      private List<Point> mPoints;

      public TrendLine()
      {
         mPoints = new List<Point>();
      }

      public void AddScore(int monthID, decimal score)
      {
         var point = new Point();
         point.X = monthID;
         // Y = score * 100
         point.Y = System.Convert.ToInt32((score * 100));
         mPoints.Add(point);
      }

      public Enums.VendorPerformanceTrend GetTrend()
      {
         // need at least 2 co-ordinates to do the calculation
         if (mPoints.Count < 2)
         {
            return Enums.VendorPerformanceTrend.Unknown; // can't calculate a trend from this
         }
         else
         {
            var gradient = CalculateGradient();
            if (gradient > 10)
            {
               return Enums.VendorPerformanceTrend.Up;
            }
            else if (gradient < -10)
            {
               return Enums.VendorPerformanceTrend.Down;
            }
            else
            {
               return Enums.VendorPerformanceTrend.Unknown;
            }
         }
      }

      private decimal CalculateGradient()
      {
         // sum(xy) - sum(x) * sum(y) / n
         // sum(x^2) - sum(x)^2 / n
         var sumXY = GetSumXY();
         var sumX = GetSumX();
         var sumY = GetSumY();
         var sumXsq = GetSumXSquared();
         var numPoints = new decimal(mPoints.Count);

         var top = sumXY - (sumX * sumY) / numPoints;
         var bottom = sumXsq - (sumX * sumX) / numPoints;
         return top / bottom;
      }

      private decimal GetSumXY()
      {
         decimal sum;
         sum = 0;
         foreach (var p in mPoints)
         {
            sum += checked(p.X * p.Y);
         }

         return sum;
      }

      private decimal GetSumX()
      {
         decimal sum;
         sum = 0;
         foreach (var p in mPoints)
         {
            sum += p.X;
         }

         return sum;
      }

      private decimal GetSumY()
      {
         decimal sum;
         sum = 0;
         foreach (var p in mPoints)
         {
            sum += p.Y;
         }

         return sum;
      }

      private decimal GetSumXSquared()
      {
         decimal sum;
         sum = 0;
         foreach (var p in mPoints)
         {
            sum += checked(p.X * p.X);
         }

         return sum;
      }
   }
}
